// Stand-in for the host program's form base class, its text data and its message dialog
// (the host program cannot be had). Only the members the library calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FZ_FormBase
{
	/// <summary>
	/// The host's form. Its text data are "&lt;name&gt;.txt" files of KEY=text lines beside the program.
	/// </summary>
	public class FZ_FormBase : Form
	{
		private static readonly Dictionary<IntPtr, Dictionary<string, string>> textData = new Dictionary<IntPtr, Dictionary<string, string>>();
		private static int lastHandle;

		/// <summary>
		/// Opens the text data "name", or an empty one when no file is there.
		/// </summary>
		public static IntPtr OpenTextData(string name, int lang)
		{
			var texts = new Dictionary<string, string>();
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
					{
						texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
					}
				}
			}
			IntPtr handle = new IntPtr(++lastHandle);
			textData[handle] = texts;
			return handle;
		}

		/// <summary>
		/// The text for key, or "" when the key is unknown.
		/// </summary>
		public static string GetText(IntPtr handle, string key)
		{
			Dictionary<string, string> texts;
			string text;
			if (key != null && textData.TryGetValue(handle, out texts) && texts.TryGetValue(key, out text))
			{
				return text;
			}
			return "";
		}

		public static void CloseTextData(IntPtr handle)
		{
			textData.Remove(handle);
		}
	}

	public static class MessageDialog
	{
		public static DialogResult Show(string text)
		{
			return MessageBox.Show(text);
		}
	}
}

namespace ProcItemForm
{
	/// <summary>
	/// The host's form for one processing item.
	/// </summary>
	public class ProcItemForm : FZ_FormBase.FZ_FormBase
	{
	}
}
