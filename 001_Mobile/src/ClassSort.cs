/*
 * Sorts a ListView's rows by one column: items are wrapped with the column index, sorted with
 * SortWrapper.SortComparer, then re-added in that order between BeginUpdate and EndUpdate.
 */
using System;
using System.Collections;

namespace 極窓Mobile
{
	/// <summary>
	/// 配列ソートクラス
	/// </summary>
	public class ClassSort{

		/// <summary>
		/// ListViewの列ソートを行います。
		/// </summary>
		public static void gLsvSort(ref System.Windows.Forms.ListView lsvTemp,int intColumn,bool bolAscending){
			int itemCount = lsvTemp.Items.Count;
      
			lsvTemp.BeginUpdate();
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < itemCount; i++){
				arrayList.Add(new SortWrapper(lsvTemp.Items[i],intColumn));
			}
			arrayList.Sort(0,arrayList.Count,new SortWrapper.SortComparer(bolAscending));
			// The wrappers still hold the items, so clearing before re-adding loses none.
			lsvTemp.Items.Clear();

			for (int i = 0; i < itemCount; i++){
				lsvTemp.Items.Add(((SortWrapper)arrayList[i]).sortItem);
			}
			lsvTemp.EndUpdate();
		}

	}
}
