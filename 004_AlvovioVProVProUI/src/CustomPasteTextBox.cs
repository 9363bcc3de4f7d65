using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Alvovio.VPro.VProUI
{
   /// <summary>
   /// A TextBox that prevents pasting anything besides the license
   /// number into the serial number boxes. Right-mouse-clicking
   /// to paste is also supported.
   /// </summary>
   public class CustomPasteTextBox : TextBox
   {
      // Message identifier for the Windows 'Paste' event.
      private const int WM_PASTE = 0x0302;

	   /// <summary>
      /// Overrides the default implementation to get the
      /// event message on the way in. Due to the way 
      /// .NET does text control rendering, the Windows 'Paste'
      /// event doesn't cause WndProc() to fire in this control.
      /// Apparently, there's some internal .NET logic that renders
      /// the control after the event so everything is fine. The
      /// pastes that we process here are initiated by right-clicks.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand)]
      protected override void WndProc(ref Message m) 
      {
         // We need to access functionality from the wizardPage
         WizPageModifiableSrdGetLicense wizPage =  
            this.Parent.Parent as WizPageModifiableSrdGetLicense;

         // Only right-click pastes reach this point. The parent's parent must be the licence page,
         // otherwise the paste falls through to the default handling.
         if (m.Msg == WM_PASTE && wizPage != null) 
         {
            // Clipboard.GetDataObject() isn't a supported interface 
            // for .NET 2.0, but the method still works.
            string pastedText = 
               Clipboard.GetDataObject().GetData(typeof(string)) as string;

            // Make sure it's not null (i.e., there's a text string
            // on the clipboard
            if (!string.IsNullOrEmpty(pastedText)) 
            {
               // Text is trimmed and split on '-', so "AAAA-BBBB-CCCC" reaches the page as three
               // parts to spread over the serial boxes. Returning here skips the default paste
               // into this box.
               wizPage.HandleClipboardOperation(pastedText.Trim().Split('-'));
               return;
            }
         } 

         base.WndProc(ref m);
      }
   }
}
