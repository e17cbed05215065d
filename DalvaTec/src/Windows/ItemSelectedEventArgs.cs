/*
 * Event data carrying a single boolean result for a selected item.
 */
using System;

namespace DalvaTec.Windows
{
	public class ItemSelectedEventArgs : EventArgs
	{
        public bool result;
		public ItemSelectedEventArgs(bool ItemChecked)
		{
            result = ItemChecked;
		}
	}
}
