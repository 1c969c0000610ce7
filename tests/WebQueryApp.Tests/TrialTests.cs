/*
 * Sets the trial counter in the current user's registry to zero, then runs StockQuery.Main and
 * checks that it shows ExceedTrailFrm and stops before writing StockSymbols.txt or changing any
 * registry value.
 */
using System;
using System.IO;
using Microsoft.Win32;
using WebQueryApp;
using Xunit;

namespace WebQueryApp.Tests
{
	public class TrialTests
	{
		[Fact]
		public void WithNoTriesLeftMainShowsTheEndAndStopsThere()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarviRen\StockScreener\1");
			// The earlier counter value is kept so the finally block can restore it, or delete it
			// if it was absent.
			object tries = key.GetValue("NumberOfTries");
			TextWriter console = Console.Out;
			key.SetValue("NumberOfTries", 0);
			try
			{
				using (new Workplace())
				using (Dialogs dialogs = new Dialogs())
				{
					bool shown = false;
					dialogs.Then("ExceedTrailFrm", f => { shown = true; Dialogs.Click(f, "okButton"); });
					StockQuery.Main();
					Assert.True(shown);
					Assert.False(File.Exists("StockSymbols.txt"));
				}
				Assert.Equal(0, key.GetValue("NumberOfTries"));
				Assert.Null(key.GetValue("303licensekey951"));
			}
			finally
			{
				Console.SetOut(console);
				if (tries == null)
					key.DeleteValue("NumberOfTries");
				else
					key.SetValue("NumberOfTries", tries);
				key.Close();
			}
		}
	}
}
