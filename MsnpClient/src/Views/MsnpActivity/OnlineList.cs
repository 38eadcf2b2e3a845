/*
 * Holds the event data that carries one user name string, and a ListView comparer that sorts rows
 * on one column. The comparer has two modes. Column 5 is ordered by a two-character code kept in
 * each item's Tag. Any other column is ordered by number when both cells parse as UInt64, and by
 * text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections;


using System.Windows.Forms;

using WindowsClient.Presentation;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Relation;

namespace MsnpClient.Views.MsnpActivity {
    /// <summary>
    /// Event data holding a single user name, which is set once in the constructor and can only be
    /// read after that.
    /// </summary>
    public class UserSelectedEventArgs : EventArgs { 
    
        private string myUser;
        public string User { get { return myUser; } }

        public UserSelectedEventArgs(string user) { 
        
            myUser = user;
        }
    }

    internal class OnlineListSorter : IComparer {

        private const Int32 STATUS_COLUMN = 5;
        private Int32 col;
        private bool ascending;
        /// <summary>
        /// Sorts on column 0, and ascending keeps its default of false, so the order is descending.
        /// </summary>
        public OnlineListSorter() {
            col = 0;
        }

        public OnlineListSorter(Int32 column, bool sortAscending) {
            col = column;
            ascending = sortAscending;
        }


        // Implementação da interface IComparer.
        public Int32 Compare(object x, object y) {
            // Status rows: a row with a null Tag sorts first when ascending. If the first
            // characters differ, a 'B' row always comes first, whatever the direction.
            if (col == STATUS_COLUMN) {
                ListViewItem theItemA = (ListViewItem)x;
                ListViewItem theItemB = (ListViewItem)y;
                
                if (theItemA.Tag == null){
                    return -1 * (ascending ? 1 : -1);
                }
                else if (theItemB.Tag == null){
                    return (ascending ? 1 : -1);
                }
                else
                {
                    char[] tagA = (char[])theItemA.Tag;
                    char[] tagB = (char[])theItemB.Tag;
                    
                    if (tagA[0] == tagB[0])
                    {
                        // Same first character: a row whose second character is 'C' comes before
                        // the other when ascending.
                        if (tagA[1] == tagB[1])
                            return 0;
                        else if (tagA[1] == 'C')
                            return -1 * (ascending ? 1 : -1);
                        else
                            return (ascending ? 1 : -1);
                    }
                    else if (tagA[0] == 'B')
                        return -1;
                    else
                        return 1;
                }
            }
            else{
                ulong nX,nY;
                // If both cells are numbers, "9" sorts before "10". A text compare would put "10"
                // first.
                if (UInt64.TryParse(((ListViewItem)x).SubItems[col].Text,out nX) && UInt64.TryParse(((ListViewItem)y).SubItems[col].Text,out nY)){
                    if (nX > nY)
                        return (ascending ? 1 : -1);
                    else if (nX == nY)
                        return 0;
                    else
                        return -1 * (ascending ? 1 : -1);
                }
                else
					return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text) * (ascending ? 1 : -1);
            }
        }
    }
    
}
