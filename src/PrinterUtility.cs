/*
 * Supplies printer model names to WinForms lists and creates printer objects for a chosen model.
 * GetSupportPrinterList returns Standard's list; in debug mode it appends extra model names read
 * line by line from a local text file. SetPrinterList fills a ComboBox from that list, and
 * SetImageList fills a ListBox with a two-character label for each image the printer reports.
 */
namespace BRITETO.Printer
{
	using BRITETO.ProvideBase;
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public static class PrinterUtility
	{
		public static string[] GetSupportPrinterList()
		{
			if (!GlobalUtilityVar.GIsDebug)
			{
				return Standard.SupportPrinterList;
			}
			string[] supportPrinterList = Standard.SupportPrinterList;
			List<string> list = new List<string>();
			foreach (string model in supportPrinterList)
			{
				list.Add(model);
			}
			if (GlobalUtilityVar.GIsDebug)
			{
				string line;
				if (System.IO.File.Exists(@"C:\xx20190807083000\briteto20190807083000_txt"))
				{
					using (System.IO.StreamReader reader = new System.IO.StreamReader(@"C:\xx20190807083000\briteto20190807083000_txt"))
					{
						while ((line = reader.ReadLine()) != null)
						{
							// A line starting with a semicolon is skipped as a comment; an empty
							// line gives IndexOf -1 and is still added.
							if (line.IndexOf(";") == 0)
							{
								continue;
							}
							list.Add(line);
							// The array is rebuilt after each added line, ending as the base
							// models followed by the added lines; if nothing is added, the
							// original array is returned.
							supportPrinterList = new string[list.Count];
							for (int i = 0; i < list.Count; i++)
							{
								supportPrinterList[i] = list[i];
							}
						}
					}
				}
			}
			return supportPrinterList;
		}

		public static BasePrinter CreatePrinterObject(string printerModel)
		{
			// Any string is accepted; nothing here checks the model against the supported list.
			return new Standard(printerModel);
		}

		public static void SetPrinterList(ComboBox obj)
		{
			obj.Items.Clear();
			string[] supportPrinterList = GetSupportPrinterList();
			foreach (string model in supportPrinterList)
			{
				obj.Items.Add(model);
			}
		}

		public static void SetImageList(ListBox obj, BasePrinter printer)
		{
			obj.Items.Clear();
			List<byte[]> imageList = printer.GetImageList();
			foreach (byte[] buffer in imageList)
			{
				// Each entry needs at least two bytes, since a shorter array throws
				// IndexOutOfRangeException; bytes 0x41 and 0x42 show as AB.
				obj.Items.Add(((char) buffer[0]).ToString() + ((char) buffer[1]).ToString());
			}
		}
	}
}
