namespace Fence.Engine {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Класс для передачи информации о том, какая кнопка клавиатуры была нажата во время этого события.
	/// </summary>
	public class KeyboardHookEventArgs : EventArgs {
		private bool altPressed;
		private bool shiftPressed;
		private bool controlPressed;
		private Keys code;

		/// <summary>
		/// Конструктор класа <see cref="Fence.Engine.KeyboardHookEventArgs"/>.
		/// </summary>
		/// <param name="code">Код нажатой кнопки.</param>
		/// <param name="altPressed">Была ли кнопка ALT нажата.</param>
		/// <param name="shiftPressed">Была ли кнопка SHIFT нажата.</param>
		/// <param name="controlPressed">Была ли кнопка CTRL нажата.</param>
		public KeyboardHookEventArgs( Keys code , bool altPressed , bool shiftPressed , bool controlPressed ) {
			// The values are set only here; the event data is read-only after construction.
			this.code = code;
			this.altPressed = altPressed;
			this.shiftPressed = shiftPressed;
			this.controlPressed = controlPressed;
		}

		/// <summary>
		/// Возвращает пометку нажатия клавиши ALT.
		/// </summary>
		public bool AltPressed {
			get { return altPressed; }
		}

		/// <summary>
		/// Возвращает пометку нажатия клавиши SHIFT.
		/// </summary>
		public bool ShiftPressed {
			get { return shiftPressed; }
		}

		/// <summary>
		/// Возвращает пометку нажатия клавиши CONTROL.
		/// </summary>
		public bool ControlPressed {
			get { return controlPressed; }
		}

		/// <summary>
		/// Возвращает код клавиши, по которой произошло событие.
		/// </summary>
		public Keys KeyCode {
			// Holds only the key code; modifier state is reported by the three flags instead.
			get { return code; }
		}
	};
}
