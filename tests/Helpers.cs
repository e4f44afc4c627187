using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SampleFreq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SampleFreq.Tests
{
	/// <summary>
	/// Runs the program's own Form1 in the test, reaching its private parts by name, and answers
	/// the message boxes and dialogs it opens, recording what they said.
	/// </summary>
	public class Ui : IDisposable
	{
		public readonly Form1 Form;
		public readonly List<string> Said = new List<string>();
		/// <summary>What to do with each modal form that opens: return true once it is answered.</summary>
		public Func<Form, bool> Answer;
		private readonly Timer timer = new Timer();
		private bool answering;

		public Ui()
		{
			Answer = f => Click(f, "OK") || Click(f, "Yes");
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Only the last form opened is answered: the one whose modal loop is running. It is
				// answered after this tick, so that a dialog it opens gets its ticks too.
				Form last = null;
				foreach (Form f in Application.OpenForms)
					if (!(f is Form1) && f.Visible)
						last = f;
				if (last == null || answering)
					return;
				answering = true;
				Said.Add(TextOf(last));
				last.BeginInvoke((MethodInvoker)delegate
				{
					answering = false;
					Answer(last);
				});
			};
			timer.Start();
			Form = new Form1();
			Form.Show();
			Application.DoEvents();
		}

		/// <summary>The program started and the workbook file loaded, without preloading.</summary>
		public static Ui Loaded(string file)
		{
			Ui ui = new Ui();
			ui.Set("ExcelName", file);
			ui.Form.PreLoad = false;
			ui.Form.doLoadDB(file);
			return ui;
		}

		/// <summary>The texts a form shows: its controls', and the message of a message box.</summary>
		public static string TextOf(Control c)
		{
			string s = c.Text;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(string) && f.DeclaringType.Name.Contains("MessageBox"))
					s += "\n" + f.GetValue(c);
			foreach (Control child in c.Controls)
				s += "\n" + TextOf(child);
			return s;
		}

		public static bool Click(Form f, string text)
		{
			foreach (Control c in f.Controls)
			{
				Button b = c as Button;
				if (b != null && b.Text.Replace("&", "") == text)
				{
					b.PerformClick();
					return true;
				}
			}
			return false;
		}

		public T Get<T>(string name)
		{
			return (T)Field(name).GetValue(Form);
		}

		public void Set(string name, object value)
		{
			Field(name).SetValue(Form, value);
		}

		public object Call(string name, params object[] args)
		{
			MethodInfo m = typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m.Invoke(Form, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		private static FieldInfo Field(string name)
		{
			return typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		}

		public void Dispose()
		{
			timer.Stop();
			Form.Dispose();
		}
	}
}
