/*
 * Starts the wizard application and wraps a shared Word automation object. Main first configures
 * logging, then scans the command line for an argument starting with /u and hands the named
 * package to msiexec /i; a successful launch skips the rest of startup. Otherwise it records the
 * first-run time in user settings and migrates settings while CallUpgrade is set. It then runs
 * MainForm for a Full license, or for a Demo license within 30 days of that time, and otherwise
 * offers to open a browser. WordFunctions forwards each call to one static WinWord instance.
 */
using System;
using Telerik.WinControls;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using syraVo.Windows.GUI.Logging;
using syraVo.Common.Functions;

namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc
{
	#region Start Program

	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Logger.ConfigureLogging();

			// Set only after an installer launch; it gates all of the settings, licensing and UI
			// work below.
			bool msiexecExecuted = false;

			try
			{
				string[] CommandLineArgs = Environment.GetCommandLineArgs();
				// Index 0 is the program path returned by Environment.GetCommandLineArgs, and the
				// loop keeps scanning, so each further /u argument starts another msiexec.
				for (int iIndex = 0; iIndex <= CommandLineArgs.Length - 1; iIndex++)
				{
					string sCurrArg = CommandLineArgs[iIndex];
					if (sCurrArg.StartsWith("/u"))
					{
						// Takes the text between the first and second '='; for /u=C:\a.msi this
						// gives C:\a.msi. An argument with no '=' throws here, the catch below
						// absorbs it, and msiexecExecuted stays as it was.
						string sFileToRun = sCurrArg.Split('=')[1];
						// The package path is quoted so paths with spaces stay one argument.
						var psiProcessToRun = new ProcessStartInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\msiexec.exe", "/i \"" + sFileToRun + "\"");
						Process.Start(psiProcessToRun);

						msiexecExecuted = true;
						Application.Exit();
					}
				}
			}
			catch (Exception ex)
			{
			}

			string sTrialExpired = "Your 30 day trial period for this software product has expired." + Environment.NewLine + Environment.NewLine + "If you are interested in continuing using this software," + Environment.NewLine + "please check our website and purchase the full version.";

			if (!msiexecExecuted)
			{
				#region wsCommon

				try
				{
					// A stored value equal to the settings default marks the first run; the
					// current time becomes the install time the 30-day demo check measures from.
					if (Properties.Settings.Default.InstallDtm == new DateTime(1900, 1, 1, 0, 0, 0))
					{
						Properties.Settings.Default.InstallDtm = System.DateTime.Now;
						Properties.Settings.Default.Save();
						System.Threading.Thread.Sleep(250);
					}

					try
					{
						// Upgrade pulls values from previously stored settings; clearing
						// CallUpgrade and saving keeps it from running again until the flag is
						// true.
						if (Properties.Settings.Default.CallUpgrade == true)
						{
							Properties.Settings.Default.Upgrade();
							System.Threading.Thread.Sleep(250);
							Properties.Settings.Default.CallUpgrade = false;
							Properties.Settings.Default.Save();
							System.Threading.Thread.Sleep(20);
						}
					}
					catch (Exception ex)
					{

					}
				}
				catch (Exception ex)
				{
				}

				#endregion

				#region Licensing Logic

				// Example: with a Demo license installed ten days ago, InstallDtm plus 30 days is
				// still ahead of Now, so the form runs; from day 30 on, the else branch shows the
				// expiry message.
				if ((syraVo.Common.Licensing.GetLicense() == syraVo.Common.Licensing.LicenseType.Full) || (syraVo.Common.Licensing.GetLicense() == syraVo.Common.Licensing.LicenseType.Demo && (Properties.Settings.Default.InstallDtm.AddDays(30) > DateTime.Now)))
				{
					try
					{
						Application.EnableVisualStyles();
						Application.SetCompatibleTextRenderingDefault(false);
						// Run blocks until MainForm closes; an exception escaping it is shown
						// through Logger.
						Application.Run(new MainForm());
					}
					catch (Exception ex)
					{
						Logger.ShowException(ex);
					}
				}
				#endregion
				else
				{
					#region Trial Expired
					const string sTrialExpiredTitle = "ralvaNix - Trial Period expired";
					// Only a Yes answer starts the browser; No lets Main end.
					if (RadMessageBox.Show(sTrialExpired, sTrialExpiredTitle, 
					MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Exclamation) == DialogResult.Yes)
					{
						try
						{
							var BrowserProcess = new Process();
							BrowserProcess.EnableRaisingEvents = true;
							BrowserProcess.StartInfo.Arguments = "http://www.syravo.example";
							BrowserProcess.StartInfo.FileName = "iexplore.exe";
							BrowserProcess.Start();
						}
						catch (Exception ex)
						{
						}
					}
					#endregion
				}
			}
		}
	}
	#endregion

	#region Functions
	// Wrap internal Word functions
	public static class WordFunctions
	{
		/// <summary>
		/// One WinWord shared by every method below, so they all act on the same Word instance and
		/// document state.
		/// </summary>
		private static WinWord WordMgr;

		/// <summary>
		/// Runs before first use of any member; if the WinWord constructor throws, every later call
		/// fails with TypeInitializationException.
		/// </summary>
		static WordFunctions()
		{
			WordMgr = null;
			WordMgr = new WinWord();
		}

		/// <summary>
		/// Creates new Word Document for manipulation
		/// </summary>
		public static void GenerateWordDoc(string pDocPath)
		{
			WordMgr.LoadWordDoc(pDocPath, "");
		}

		public static void SaveWordDoc(string pSaveAsFileName)
		{
			WordMgr.SaveActiveWordDoc(pSaveAsFileName);
		}

		public static void ShowWord()
		{
			WordMgr.ShowWord();
		}

		public static void CloseWord()
		{
			WordMgr.TryToCloseExistingWordDoc();
		}

		public static void InsertTable(string PlaceholderShortCut, int NrOfCols, List<string[]> CellValues,
		bool pShowTableBorder = true, 
		bool pFirstRowBoldAndItalic = true, 
		bool pHeaderRowInGray = true)
		{
			// The formatting flags default to true, and the final argument is always false from
			// this wrapper.
			WordMgr.ReplaceTextViaTable(PlaceholderShortCut, NrOfCols, CellValues, 
			pShowTableBorder, 
			pFirstRowBoldAndItalic, 
			pHeaderRowInGray,
			false);
		}

		public static void InsertReplaceParagraph(string pOldText, string pNewText)
		{
			WordMgr.ReplaceTxt(pOldText, pNewText);
		}

		public static void InsertDbName(string pDbName)
		{
			WordMgr.InsertDatabaseToolDbName(pDbName);
		}

		public static void InsertDbParagraph(string pParagraphText)
		{
			WordMgr.InsertDatabaseToolParagraph(pParagraphText);
		}
		
		public static void InsertDbParagraphSmaller (string pParagraphText)
		{
			WordMgr.InsertDatabaseToolParagraphSmaller (pParagraphText);
		}
		
		public static void InsertDbStyleList(string pStyleListText)
		{
			WordMgr.InsertDatabaseToolStyleList(pStyleListText);
		}

		public static void InsertTableHeading(string pTableName, string pTableDescription)
		{
			// InsertTableHeading and InsertViewHeading differ only in the literal passed as the
			// third argument.
			WordMgr.InsertDatabaseToolHeading (pTableName, pTableDescription, "Table");
		}
		
		public static void InsertDatabaseSubHeading(string pSubHeading, string pObjectType)
		{
			WordMgr.InsertDatabaseSubHeading(pSubHeading, pObjectType);
		}

		public static void InsertViewHeading(string pTableName, string pTableDescription)
		{
			WordMgr.InsertDatabaseToolHeading(pTableName, pTableDescription, "View");
		}

		public static void SetSpellChecking(bool pIsSpellCheckingTurnedOn)
		{
			WordMgr.SetSpellChecking(pIsSpellCheckingTurnedOn);
		}
	}
	#endregion
}
