namespace Fence.Engine {
	using System;

	/// <summary>
	/// Класс содержит данные, передаваемые сообщения от сервера.
	/// </summary>
	public class ServerMessageEventArgs : EventArgs {
		/// <summary>
		/// Both fields are set only in the constructor, so the event data cannot change after it is
		/// raised.
		/// </summary>
		private string _header;
		private string _message;

		/// <summary>
		/// Заголовок сообщения.
		/// </summary>
		public string Header {
			get { return _header; }
		}

		/// <summary>
		/// Текст сообщения.
		/// </summary>
		public string Message {
			get { return _message; }
		}

		/// <summary>
		/// Конструктор класса, принимающий заголовок и текст сообщения.
		/// </summary>
		/// <param name="header">Заголовок сообщения.</param>
		/// <param name="message">Текст сообщения.</param>
		public ServerMessageEventArgs( string header, string message ) {
			// Null values are stored unchanged; no check is made here.
			_header = header;
			_message = message;
		}
  }
}
