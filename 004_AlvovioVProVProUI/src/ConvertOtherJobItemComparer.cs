/*
 * Orders list view rows by the text of a single subitem column when sorting ConvertOtherJobItem
 * rows. Column and Ascending are set in the constructor and, being public fields, can be changed
 * afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    public class ConvertOtherJobItemComparer : IComparer
    {
        #region Member Variables

        public int Column = 0;
        public bool Ascending = true;

        #endregion

        #region Constructor

        /////////////////////////////////////////////////////////////////////////
        // Method:  ConvertOtherJobItemComparer()
        //		Parameterized constructor.
        /////////////////////////////////////////////////////////////////////////
        public ConvertOtherJobItemComparer(int nColumn, bool bAscending)
        {
            //
            // Store all of our propertiess
            //
            Column = nColumn;
            Ascending = bAscending;
        }

        #endregion

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // A null x sorts before anything else, and this check runs before y is looked at.
            if (x == null)
            {
                return -1;
            }
            else if (y == null)
            {
                return 1;
            }

            int retval = 0;

            // Any pair that is not made of two ConvertOtherJobItem rows compares as equal (0).
            if (x is ConvertOtherJobItem && y is ConvertOtherJobItem)
            {
                try
                {
                    // This is a culture-sensitive string comparison of the column text; a Column
                    // index past either row's subitem count throws, and the catch treats the pair
                    // as equal.
                    retval = ((ListViewItem)x).SubItems[Column].Text.CompareTo(
                                ((ListViewItem)y).SubItems[Column].Text);

                    if (!Ascending)
                    {
                        retval *= -1;
                    }
                }
                catch (System.Exception)
                {
                    retval = 0;
                }
            }

            return retval;
        }

        #endregion
    }
}
