/*
 * Holds one password-reminder question as a read-only id and text pair; the constant -1 is the id
 * kept for a question the user writes.
 */
using System;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Варианты вопросов для напоминании пароля
	/// </summary>
	public class ControlQuestionInfo
	{
		/// <summary>
		/// Идентификатор пользовательского вопроса
		/// </summary>
		public const Int32 CUSTOM_QUESTION_ID = -1;

		/// <summary>
		/// Уникальный идентификатор
		/// </summary>
		public virtual Int32 Id
		{
			get { return m_nId; }
		} protected Int32 m_nId;

		/// <summary>
		/// Текст вопроса
		/// </summary>
		public virtual String Text
		{
			get { return m_nText; }
		} protected String m_nText;

		/// <summary>
		/// Создание экземпляра контрольного вопроса
		/// </summary>
		/// <param name="Id">Идентификатор контрольного вопроса</param>
		/// <param name="Text">Текст контрольного вопроса</param>
		public ControlQuestionInfo(Int32 Id, String Text)
		{
			// Nothing checks the values: a null text is kept and later returned by ToString.
			m_nId = Id;
			m_nText = Text;
		}

		/// <summary>
		/// Вывод в строковом представлении
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			// Returning the text lets list controls and string formatting show the question
			// itself.
			return m_nText;
		}
	}
}
