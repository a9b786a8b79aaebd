/*
 * Pairs a list view row with a column index so rows can be sorted by that column's text.
 * ColumnComparer finds each row's registry container from its Tag, compares text when both
 * containers share a type, and otherwise orders by container kind, with the invert flag flipping
 * the signs.
 */
using System;

using System.Collections.Generic;


using System.Windows.Forms;



using JalroRio;
using EvaLang = JalroRio.EvaLang;



class ListItemColumn

{

	internal ListViewItem ListItem;

	internal int ColumnIndex;



	public ListItemColumn(ListViewItem item, int columnIndex)

	{

		this.ListItem = item;

		this.ColumnIndex = columnIndex;

	}



	public string SubItemText

	{

		get

		{

			// Throws if ColumnIndex is past the row's subitem count.
			return this.ListItem.SubItems[this.ColumnIndex].Text;

		}

	}



	public class ColumnComparer : System.Collections.IComparer

	{

		#region settingsVars

		private bool invert = false;

		#endregion



		public ColumnComparer(bool invert)

		{

			this.invert = invert;

		}



		#region Interface implementation

		public int Compare(object x, object y)

		{

			ListItemColumn itemX = (ListItemColumn)x;

			ListItemColumn itemY = (ListItemColumn)y;

			

			string valueX = itemX.ListItem.SubItems[itemX.ColumnIndex].Text;

			string valueY = itemY.ListItem.SubItems[itemY.ColumnIndex].Text;



			RegistryContainer containerX;

			// Tag holds either a TreeNode whose own Tag is the container, or the container itself.
			if (itemX.ListItem.Tag is TreeNode)

			{

				containerX = (RegistryContainer)((TreeNode)itemX.ListItem.Tag).Tag;

			}

			else

			{

				containerX = (RegistryContainer)itemX.ListItem.Tag;

			}



			RegistryContainer containerY;

			if (itemY.ListItem.Tag is TreeNode)

			{

				containerY = (RegistryContainer)((TreeNode)itemY.ListItem.Tag).Tag;

			}

			else

			{

				containerY = (RegistryContainer)itemY.ListItem.Tag;

			}

			

			if (containerX.GetType() == containerY.GetType())

			{

				// Invert false negates: "b" against "a" gives 1, returned as -1.
				return valueX.CompareTo(valueY) * (this.invert ? 1 : -1);

			}

			else if (containerX is RegistryDocument)

			{

				// A document against another type shows a warning during sorting and always sorts
				// after it.
				MessageDialog.ShowWarning(Program.Localizer.Translate(EvaLang.LangKeys.ExtMessageBox.title_info), Program.Localizer.Translate(EvaLang.LangKeys.UC_Registry.msg_dontBaseObjektonList));

				return 1;

			}

			else if (containerX is RegistryKeyItem)

			{

				// Without invert, keys precede documents and follow every other type.
				if (containerY is RegistryDocument)

				{

					if (this.invert)

					{

						return 1;

					}

					return -1;

				}

				if (this.invert)

				{

					return -1;

				}

				return 1;

			}

			else if (containerX is RegistryValueElement)

			{

				// Without invert, value elements precede keys and documents.
				if (containerY is RegistryKeyItem

					|| containerY is RegistryDocument)

				{

					if (this.invert)

					{

						return 1;

					}

					return -1;

				}

				if (this.invert)

				{

					return -1;

				}

				return 1;

			}

			// Other types sort after a differing type unless inverted.
			if (this.invert)

			{

				return -1;

			}

			return 1;

		}

		#endregion

	}

}
