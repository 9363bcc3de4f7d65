using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Event handlers for special keyboard handling in a listview
    /// </summary>
    public class SpecialListViewHandlers
    {
        /// <summary>
        /// OnKeyDown event handler - called when a key is pressed while a control has focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Keys.Apps exactly, so the menu key held with Shift, Ctrl or Alt
            // does not open the menu here.
            if ( ( sender is ListView ) && ( e.KeyData == Keys.Apps ) )
            {
                ListView lv = (ListView)sender;
                ContextMenu c = lv.ContextMenu;

                // if the listview has focus and the user hit the Menu key, then
                //  show the context menu
                if ( c != null )
                {
                    // if the listview has items, and at least one item is selected, then
                    //  popup the context menu
                    if ( lv.SelectedIndices.Count > 0 )
                    {
                        // get the bounds of the first selected item on the list
                        Rectangle r = lv.GetItemRect( lv.SelectedIndices[0] );

                        // show the context menu at the middle (x) of the listview and
                        //  the vertical middle (y) of that item
                        Point p = new Point( lv.Size.Width / 2, r.Top + ( ( r.Bottom - r.Top ) / 2 ) );
                        // The point is in the listview's client coordinates, so the menu appears
                        // centred horizontally over the first selected row.
                        c.Show( lv, p );
                    }
                }

                // The Menu key is marked handled even when no menu was shown, so with no selection
                // or no context menu the key press is simply swallowed.
                e.Handled = true;
            }
        }
    }

}
