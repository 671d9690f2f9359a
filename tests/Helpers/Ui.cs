using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fence;
using Fence.Engine.Modules;
using Fence.Pages;
using Xunit;

namespace Tests.Helpers
{
	/// <summary>
	/// Drives Fence's windows as a user would: finds their controls by name, clicks them, and answers the
	/// modal windows (MessageForm and the dialogs) that the code under test opens and waits on.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Runs code that opens modal windows and answers them in turn: each answer goes to the newest
		/// modal window once the answer before it has returned. It runs from the window's own message
		/// loop, so an answer may open a further modal window, which the next answer gets. A window with
		/// no answer left, or still open after 30 s, is closed and the run fails. Returns the texts of
		/// the MessageForms answered.
		/// </summary>
		public static List<string> Run(Action code, params Action<Form>[] answers)
		{
			var messages = new List<string>();
			var faults = new List<string>();
			var busy = new HashSet<Form>();
			int next = 0;
			var watch = Stopwatch.StartNew();
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None);
					if (top == null || busy.Contains(top))
					{
						return;
					}
					if (next == answers.Length || watch.ElapsedMilliseconds > 30000)
					{
						faults.Add("unanswered " + top.Name);
						top.BeginInvoke(new Action(top.Close));
						return;
					}
					Action<Form> answer = answers[next++];
					busy.Add(top);
					top.BeginInvoke(new Action(() =>
					{
						try
						{
							if (top is MessageForm)
							{
								messages.Add(Get<Label>(top, "lText").Text);
							}
							answer(top);
						}
						catch (Exception ex)
						{
							faults.Add(top.Name + ": " + ex.Message);
							top.Close();
						}
						busy.Remove(top);
					}));
				};
				timer.Start();
				code();
			}
			Assert.Empty(faults);
			Assert.Equal(answers.Length, next);
			return messages;
		}

		/// <summary>An answer that clicks the named button.</summary>
		public static Action<Form> Press(string button)
		{
			return form => Press(form, button);
		}

		public static void Press(Control root, string button)
		{
			Button b = Get<Button>(root, button);
			Assert.True(b.Visible && b.Enabled, button + " can't be clicked");
			b.PerformClick();
		}

		/// <summary>Puts text into the named box and clicks the named button.</summary>
		public static Action<Form> Type(string box, string text, string button)
		{
			return form =>
			{
				Get<TextBox>(form, box).Text = text;
				Press(form, button);
			};
		}

		/// <summary>
		/// Part of an answer: lets the window's own loop run until the code under test closes the window
		/// (at most 30 s).
		/// </summary>
		public static void AwaitClose(Form form)
		{
			var watch = Stopwatch.StartNew();
			while (form.Visible && form.DialogResult == DialogResult.None && watch.ElapsedMilliseconds < 30000)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>The control of that name and type anywhere under root.</summary>
		public static T Get<T>(Control root, string name) where T : Control
		{
			return root.Controls.Find(name, true).OfType<T>().First();
		}

		/// <summary>The controls of a type anywhere under root.</summary>
		public static IEnumerable<T> All<T>(Control root) where T : Control
		{
			foreach (Control c in root.Controls)
			{
				if (c is T)
				{
					yield return (T)c;
				}
				foreach (T d in All<T>(c))
				{
					yield return d;
				}
			}
		}

		/// <summary>
		/// Clicks a label link: labels have no PerformClick, so their protected handler is called.
		/// </summary>
		public static void Click(Label link)
		{
			if (link is LinkLabel)
			{
				Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(((LinkLabel)link).Links[0]));
			}
			else
			{
				Call(link, "OnClick", EventArgs.Empty);
			}
		}

		static void Call(Control c, string method, EventArgs e)
		{
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}
	}

	/// <summary>
	/// Fence's main window as the program makes it (App.MainForm). On Dispose the window goes, App.MainForm
	/// is put back, and the handlers the window hooked on AppData's and Updater's static events are
	/// unhooked, so later tests meet the events as they were.
	/// </summary>
	sealed class MainWindow : IDisposable
	{
		public readonly Main Form;
		readonly Main _previous = App.MainForm;
		readonly Dictionary<EventInfo, Delegate[]> _hooked = Hooked();

		public MainWindow(bool withHandle = false)
		{
			Form = new Main();
			App.MainForm = Form;
			if (withHandle)
			{
				// As Program.Main does: the window takes AppData's events once it has a handle.
				IntPtr handle = Form.Handle;
			}
		}

		static Dictionary<EventInfo, Delegate[]> Hooked()
		{
			var hooked = new Dictionary<EventInfo, Delegate[]>();
			foreach (Type type in new[] { typeof(AppData), typeof(Updater) })
			{
				foreach (EventInfo e in type.GetEvents(BindingFlags.Public | BindingFlags.Static))
				{
					var d = (Delegate)type.GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
					hooked[e] = d == null ? new Delegate[0] : d.GetInvocationList();
				}
			}
			return hooked;
		}

		public void Dispose()
		{
			foreach (KeyValuePair<EventInfo, Delegate[]> now in Hooked())
			{
				foreach (Delegate d in now.Value.Except(_hooked[now.Key]))
				{
					now.Key.RemoveEventHandler(null, d);
				}
			}
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				form.Hide();
			}
			Form.Dispose();
			App.MainForm = _previous;
		}
	}
}
