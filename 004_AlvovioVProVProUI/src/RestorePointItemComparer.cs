/*
 * Orders restore point rows by one chosen column, for use as a list view sorter. Columns 0, 2 and
 * 3 compare timestamps, column 4 compares uSize, and any other column compares the sub-item text.
 * Descending order negates the result. Objects that are not restore point items, and any
 * comparison that throws, count as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    public class RestorePointItemComparer : IComparer  
    {
        public int Column = 0;
        public bool Ascending = true;

        public RestorePointItemComparer(int nColumn, bool bAscending )  
        {
            Column = nColumn;
            Ascending = bAscending;
        }
        // Compare the items in the list view based on a selected column.
        int IComparer.Compare(Object x, Object y)  
        {
            // cater for null objects
            if( x == null ) return -1;
            // A null x returns -1 even when y is also null, so nulls sort first.
            if( y == null ) return 1;

            int c = 0;
            // Check to see whether we can handle the objects...
            if( ( x is RestorePointItem ) && ( y is RestorePointItem) )  
            {   
                try 
                {
                    switch( Column ) 
                    {
                        case 0: // Datevalue used for comparision for column 0
                        case 2:
                            DateTime dt = ((RestorePointItem)x).Timestamp;
                            c = dt.CompareTo( ((RestorePointItem)y).Timestamp );
                            break;
                        case 3:
                            c  = ((RestorePointItem)x).Timestamp.CompareTo( ((RestorePointItem)y).Timestamp );
                            break;
                        case 4:
                            c  = ((RestorePointItem)x).uSize.CompareTo(((RestorePointItem)y).uSize);
                            break;
                        default:
                            // Uses string.CompareTo, which compares with the current culture. A
                            // column index past the sub-items throws, and the catch then returns
                            // 0.
                            c = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
                            break;
                    }

                    // Negating turns ascending order into descending for every column.
                    if (!Ascending) c  *= -1;
                }
                catch (Exception)
                {
                    c = 0;
                }
            }
            return c;
        }
    }
}
