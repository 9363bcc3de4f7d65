/*
 * Shows a splash form on its own background STA thread and lets other threads configure, update
 * and close it through static methods. Every StartUp overload passes its arguments to CreateForm,
 * which starts the thread, polls until the form object exists and then sets its texts, images and
 * fade options. All methods share the static form reference under one lock, and the setters do
 * nothing when no splash is showing. ShutDown waits out any fade-in, fades the form out, clears
 * the statics so a later StartUp can open a new splash, and then brings the owner form forward.
 */
namespace Alvovio.UI.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;

	public sealed class SplashScreen
	{
		/// <summary>
		/// Gets or sets the form to act as the owner of the splash screen.
		/// </summary>
		public static Form Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}

		// The form that acts as the splashscreen
		static SSFrm ssForm = null;
		static Thread ssThread = null;
		static readonly object ssPadlock = new Object();

		private static Form owner = null;
		/// <summary>
		/// Poll interval in milliseconds for the waits in CreateForm and ShutDown.
		/// </summary>
		private const int BLOCKING_TIME = 50;

		private static void ShowForm()
		{
			// Runs on the splash thread. ssForm is assigned before ShowDialog, which ends
			// CreateForm's wait, and ShowDialog then blocks here running this thread's message
			// loop until the form closes.
			ssForm = new SSFrm(SSFrm.initBackgroundImage);

			if(owner != null)
			{
				ssForm.Owner = owner;
			}

			ssForm.ShowDialog();
            }

		private static void CreateForm(Image backgroundImage, Image companyLogoImage, string applicationName, int minDisplayTime, bool useFading, string copyrightInfo)
            {
			lock(ssPadlock) 
			{
				// A second StartUp while a splash is up returns here and changes nothing.
				if(ssForm != null)
				{
					return;
                }

				// ThreadStart takes no arguments, so the image reaches ShowForm through this
				// static field. IsBackground keeps the thread from holding the process open, and
				// the STA apartment is what WinForms requires.
				SSFrm.initBackgroundImage = backgroundImage;
				ssThread = new Thread(new ThreadStart(ShowForm));
				ssThread.IsBackground = true;
				ssThread.SetApartmentState(ApartmentState.STA);
				ssThread.Start();

				// wait for the ssForm to load
				while(ssForm == null)
				{
					Thread.Sleep(BLOCKING_TIME);
				}

				if(ssForm != null)
				{
				        ssForm.UILogoImage = companyLogoImage;
				        ssForm.UIAppName = applicationName;
				        ssForm.UICopyrightInfo = copyrightInfo;
    					ssForm.MinDisplayTime = minDisplayTime;
    					ssForm.FadeMode = useFading;
                        ssForm.FadeIn();
		            }
	            }
            }

		public static void StartUp(
			Image backgroundImage,
			Image companyLogoImage,
			string applicationName)
		{
			CreateForm(backgroundImage, companyLogoImage, applicationName, 1000, false, "");            
		}

		public static void StartUp(
			Image backgroundImage,
			Image companyLogoImage,
			string applicationName,
			int minDisplayTime)
		{
			CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime, false, "");
		}

		public static void StartUp(
			Image backgroundImage,
			Image companyLogoImage,
			string applicationName,
			int minDisplayTime,
			bool useFading)
		{
			CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime, useFading, "");
		}

		public static void StartUp(
			Image backgroundImage,
			Image companyLogoImage,
			string applicationName,
			int minDisplayTime,
			bool useFading,
			string copyrightInfo)
		{
			CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime, useFading, copyrightInfo);
		}

		public static void ShutDown(Form parent)
		{
			ShutDown();
		}

		public static void ShutDown()
		{
			bool Oldtopmost;
			lock(ssPadlock) 
			{
				if(ssForm != null)
                {
					// Fading out starts only after the fade-in ends, and the method returns once
					// the form is hidden or no longer fading.
					while(ssForm.IsFadingIn)
						Thread.Sleep(BLOCKING_TIME);
					
					ssForm.FadeOut();
					while(ssForm.Visible && ssForm.IsFadingOut)
						Thread.Sleep(BLOCKING_TIME);

					ssForm = null;
					ssThread = null;
                }
            }
            
			// Reading Handle makes sure the owner's window handle exists. Setting TopMost to true
			// and then back to its old value lifts the owner above other windows without leaving
			// it topmost, and Focus then gives it input.
			if(owner != null)
			{
				IntPtr handle = owner.Handle;
				Oldtopmost = owner.TopMost;
				owner.TopMost = true;
				owner.TopMost = Oldtopmost;
				owner.Focus();
			}
		}

		public static void SetDetailLine(string detailLine)
		{
			// The lock keeps this setter from running while CreateForm or ShutDown is changing
			// ssForm.
			lock(ssPadlock) 
			{
				if(ssForm != null)
				{
					ssForm.UIDetailLine = detailLine;
            }
        }
        }

		public static void SetProductNameLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if(ssForm != null)
				{
					ssForm.ProductNameLocation = location;
            }
        }
        }

		public static void SetDetailLineLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if(ssForm != null)
				{
					ssForm.DetailLocation = location;
            }
        }
        }        

		public static void SetCopyrightInfoLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if(ssForm != null)
				{
					ssForm.CopyrightInfoLocation = location;
            }
        }
        }

		public static void SetAllowCloseOnClick(bool allowClose)
		{
			lock(ssPadlock) 
			{
				if(ssForm != null)
				{
					ssForm.AllowCloseOnClick = allowClose;
				}
			}

		}

    }
}
