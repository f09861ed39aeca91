/*
 * Starts the application and shuts it down again. Main starts version support and connection
 * caching, then checks the license. If a license is found, it decrypts the user name and password
 * given after the -ASUSER and -ASPWD switches, tries to set up a platform identity with them, and
 * runs MainForm with args[0] as the boot configuration name. When the form closes, or when no
 * license is found, it releases any identity it set up here and shuts down caching and the
 * version, in that order. Any exception in this sequence is shown in an error popup.
 * GetEnumDescription and GetDescriptionEnum convert between enum values and their
 * DescriptionAttribute text.
 */
using System;
using System.Windows.Forms;
using FendeVel.Windows.Forms;
using FendeVel.Unity.DataAccess;
using FendeVel.Unity.DotNetCurVer;
using FendeVel.BlueFusionPP;
using FendeVel.Unity.DotNetBaseCpp;
using FendeVel.Platform;

namespace FendeVel.CustMan
{
	public static class Program
	{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
		public static void Main(string[] args)
		{
			// Set to true only when EstablishIdentity succeeds below; it decides whether
			// ReleaseIdentity runs at exit.
			bool selfEstablishedIdentity = false;
            string errMsg;

            try
            {
	            // Establish version
	            bool successful = DFCurVer.StartupApplication(false, out errMsg);
	            // A false result becomes an exception carrying errMsg, so it reaches the catch
	            // blocks below and appears in an error popup.
	            if (successful == false)
	                throw new Exception(errMsg);

                // Start connection caching
                DFConnCacheSingleton.Startup();


                // Establish Licensing 

                // Create the licensing object
                Licensing licensing = new Platform.Licensing();
                licensing.Initialize();

                // Passed by ref to CheckLicense; whatever it holds afterwards is formatted into
                // the Failed_Licensing warning. In the unlicensed branch no form is shown, but the
                // shutdown calls after the if still run.
                string message = string.Empty;
                bool isLicensed = licensing.CheckLicense(Platform.Features.None, ref message);

	            // Check for valid license
                if (!isLicensed)
                {
                    // Show notification of missing license
                    PopupMessageBox.Warning(String.Format(Properties.Resources.Failed_Licensing, message));
                }
                else
                {
                    // Disable loading of compatible versions
                    // We need only declare once, as this is share across application space
                    DFCurVer.DisableCompatibleVersionLoading();


                    // Prcoess input args
                    bool nextArgIsUser = false;
                    bool nextArgIsPwd = false;
                    string userName = "";
                    string userPwd = "";
                    // Each switch, matched case-insensitively, sets a flag so that the next
                    // argument is decrypted into its value. For example,
                    // {"boot.cfg","-asuser","U","-aspwd","P"} gives userName = DecryptString("U")
                    // and userPwd = DecryptString("P"). A switch given as the last argument leaves
                    // its value empty, and any other argument is ignored.
                    foreach (string thisArg in args)
                    {
                        if (nextArgIsUser)
                        {
                            // Decrypt the user name
                            userName = DfUtil.DecryptString(thisArg);
                            nextArgIsUser = false;
                        }
                        else if (nextArgIsPwd)
                        {
                            // Decrypt the password
                            userPwd = DfUtil.DecryptString(thisArg);
                            nextArgIsPwd = false;
                        }
                        else if (String.Compare(thisArg, "-ASUSER", true) == 0) // -asuser
                        {
                            nextArgIsUser = true;

                        }
                        else if (String.Compare(thisArg, "-ASPWD", true) == 0) // -aspwd
                        {
                            nextArgIsPwd = true;
                        }
                    }


                    // Establish identity
                    if (!string.IsNullOrEmpty(userName))
                    {
                        try
                        {
                            FendeVel.Unity.DotNetBaseCpp.IPlatformIdentity platIdent;
                            selfEstablishedIdentity = PlatformIdentity.EstablishIdentity(userName, userPwd, out platIdent);
                        }
                        catch (Exception)
                        {
                        }
                    }

	                Application.SetCompatibleTextRenderingDefault(true);
				    string bootConfigFilename = string.Empty;

				    // The first argument is always taken as the boot configuration name, whatever
				    // it contains, as long as at least one argument exists.
				    if(args.Length > 0)
				    {
					    bootConfigFilename = args[0];
				    }
				    // Start the app
				    Application.Run(new MainForm(bootConfigFilename) { AuthServerUserID = userName, AuthServerPassword = userPwd });
                }

	            // Only an identity set up by this process is released; exceptions from the release
	            // are ignored so that shutdown continues.
	            if(selfEstablishedIdentity)
	            {
		            try
		            {
			            PlatformIdentity.ReleaseIdentity();
		            }
		            catch(Exception)
		            {
		            }
	            }

	            // Clean up connection caching at application exit
	            DFConnCacheSingleton.Shutdown();

	            // Close version
	            DFCurVer.ShutdownApplication();

            }
			catch(BFExceptionSingle bfe)
			{
				// BFExceptionSingle is caught before the general Exception; both show the same
				// Failed_During_Exec resource text.
				PopupMessageBox.Error(Properties.Resources.Failed_During_Exec, bfe);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_During_Exec, ex);
			}
		}

        /// <summary>
        /// Looks up the enum field named by value.ToString() and returns the text of its first
        /// DescriptionAttribute, falling back to the name. For example, a member marked
        /// [Description("Foo")] gives "Foo", and an unmarked member gives its own name.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            // Get the Description attribute value for the enum value
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            System.ComponentModel.DescriptionAttribute[] attributes =
               (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
               typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Gets the enum value matching the specified description.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="enumtype">Enum type.</param>
        public static Enum GetDescriptionEnum(string value, Type enumtype)
        {
            // Scans the values in Enum.GetValues order and returns the first one whose description
            // equals value exactly (ordinal, case-sensitive); returns null when there is no match.
            foreach (Enum name in Enum.GetValues(enumtype)) 
            
			{
                if (value == GetEnumDescription(name))
                    return name;

            }

            return null;
        }

	}
}
