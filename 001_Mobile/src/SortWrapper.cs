using System;
using System.Windows.Forms;
using System.Collections;

namespace 極窓Mobile
{
	/// <summary>
	/// 並び替え用クラス
	/// </summary>
	public class SortWrapper{

		/// <summary>
		/// メイン処理でlsvの行情報をセットする変数
		/// </summary>
		internal ListViewItem sortItem;
      
		/// <summary>
		/// メイン処理でlsvの列情報をセットする変数
		/// </summary>
		internal int sortColumn;

		/// <summary>
		/// 並び替え情報取得
		/// </summary>
		public SortWrapper(System.Windows.Forms.ListViewItem Item, int iColumn){
			// Pairs a row with the column to compare, so the comparer reads cell text without
			// needing the list view.
			sortItem = Item;
			sortColumn = iColumn;
		}
     
		/// <summary>
		/// 文字列取得
		/// </summary>
		public string Text{
			get{
				// sortColumn must be a valid subitem index for this row, otherwise SubItems throws
				// ArgumentOutOfRangeException.
				return sortItem.SubItems[sortColumn].Text;
			}
		}
     
		/// <summary>
		/// 並び替え比較用クラス
		/// </summary>
		public class SortComparer : IComparer{
			
			/// <summary>
			/// 昇順フラグ
			/// </summary>
			private bool ascending;

			/// <summary>
			/// 並び替え比較情報取得
			/// </summary>
			public SortComparer(bool asc){ ascending = asc; }

			/// <summary>
			/// 並び替え比較処理
			/// </summary>
			public int Compare(object x, object y){
            
				// Both arguments must be SortWrapper instances. Any other type throws
				// InvalidCastException.
				SortWrapper sortX = (SortWrapper) x;
				SortWrapper sortY = (SortWrapper) y;

				string xText = sortX.sortItem.SubItems[sortX.sortColumn].Text;
				string yText = sortY.sortItem.SubItems[sortY.sortColumn].Text;
            
				// Cells compare as culture-sensitive strings, so "10" orders before "9".
				// Descending order negates the result.
				return(xText.CompareTo( yText) * ( ascending ? 1 : -1 ));
			}
		}
	}

	/// <summary>
	/// カラムへッダ用
	/// </summary>
	public class ColHeader : ColumnHeader{

		/// <summary> 
		/// 昇降フラグ中間値
		/// </summary>
		public bool ascending;

		/// <summary>
		/// カラムへッダ情報取得
		/// </summary>
		public ColHeader(string text, int width, HorizontalAlignment align){
			this.Text      = text;
			this.Width     = width;
			this.TextAlign = align;
		}   
	}
}
