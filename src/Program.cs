/*
 * Opens the Main window, passing it the first command-line argument when any are given.
 */
using System;
using System.Windows.Forms;

namespace Zalrorex
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (args.Length != 0)
			{
				Application.Run(new Main(args[0]));
			}
			else
			{
				Application.Run(new Main());
			}
		}
	}
}
