/*                              *
 * 極窓Mobile Control  ClassDir *
 * Ver 0.00.01  090126 Write    *
 * Update 090126<090126         *
 *                              *
 *********** For Visual-C# ***/

using System.IO;

using System.Windows.Forms;

namespace 極窓Mobile
{
    /// <summary>
    /// Builds a lazily filled folder tree: a node whose children are not yet loaded holds a single
    /// placeholder child with the text "\", and that placeholder both shows the expand sign and
    /// marks the node for loading.
    /// </summary>
    class ClassDir
    {
		private TreeView m_trvDir = new TreeView();
		/// <summary>
		/// The root node's text. Every path returned here is the node's FullPath with this many
		/// leading characters cut off, so pFormLoad must run before any other method.
		/// </summary>
		private string m_strMyDevice;


		/* フォームロード */
		public void pFormLoad( ref TreeView trvTemp, string strMyDevice )
		{
			m_trvDir = trvTemp;
			m_strMyDevice = strMyDevice;

			// Example: with root text "Device" and child "Windows", FullPath is "Device\Windows",
			// and Substring(6) yields "\Windows".
			TreeNode tnTemp = m_trvDir.Nodes.Add( strMyDevice );
			tnTemp.ImageIndex = 0;
			tnTemp.SelectedImageIndex = 0;
			tnTemp.Tag = ".";
			tnTemp.Expand();
			// bolSkip true loads the root's children directly, because the root never received a
			// placeholder.
			mGetSubfolders( ".", tnTemp.Nodes, true );
			/* 展開 */
			for( int i = 0 ; i < tnTemp.Nodes.Count ; i++)
			{
				// Children of the root are passed by Text alone, which is their path relative to
				// ".".
				mGetSubfolders( tnTemp.Nodes[i].Text, tnTemp.Nodes[i].Nodes, false );
			}
			
			// This assumes at least one subfolder was found under the root.
			m_trvDir.SelectedNode = tnTemp.Nodes[0];
			/* フォーカス設定 */
			m_trvDir.Focus();
		}

		/* 選択 */
		public string pSelect( TreeNode tnTemp )
		{
			/* 展開 */
			m_trvDir.BeginUpdate();
			// Loads each child's subfolders one level ahead so that children which have folders
			// show an expand sign.
			for( int i = 0 ; i < tnTemp.Nodes.Count ; i++)
			{
				mGetSubfolders( tnTemp.Nodes[i].FullPath.Substring( m_strMyDevice.Length ), tnTemp.Nodes[i].Nodes, false );
			}
			m_trvDir.EndUpdate();
			
			return tnTemp.FullPath.Substring( m_strMyDevice.Length );
		}

		/* 展開 */
		public string pExpand( TreeNode tnTemp )
		{
			/* 展開 */
			m_trvDir.BeginUpdate();
			for( int i = 0 ; i < tnTemp.Nodes.Count ; i++)
			{
				mGetSubfolders( tnTemp.Nodes[i].FullPath.Substring( m_strMyDevice.Length ), tnTemp.Nodes[i].Nodes, false );
			}
			m_trvDir.EndUpdate();
			
			return tnTemp.FullPath.Substring( m_strMyDevice.Length );
		}

		/* パス取得 */
		public string pGetPath()
		{
			// Needs a selected node; pFormLoad sets one.
			return m_trvDir.SelectedNode.FullPath.Substring( m_strMyDevice.Length );
		}


		/* サブディレクトリ取得本体 */
		private void mGetSubfolders( string folderName, TreeNodeCollection nodeTemp, bool bolSkip )
		{
			FileAttributes myAttributes = FileAttributes.Directory | FileAttributes.Temporary;
			TreeNode sNode;
			DirectoryInfo subDir;

			// Unless bolSkip is true, loading only goes ahead when the collection holds exactly
			// the one placeholder. Any other count, including zero, means the node is already
			// loaded or empty, and the method returns.
			if( bolSkip == false )
			{
				/* 既に展開済みの場合には処理終了 */
				if( nodeTemp.Count == 1 )
				{
					if( nodeTemp[0].Text == "\\" )
					{
						nodeTemp.Remove(nodeTemp[0]);
					}
					else
					{
						return;
					}
				}
				else
				{
					return;
				}
            }

			try
			{
				/* 指定したディレクトリ */
				string[] folderList = Directory.GetDirectories( folderName );
					
                       
                /* サブディレクトリ取得 */
				foreach( string directoryName in folderList )
				{
					sNode = nodeTemp.Add( Path.GetFileName( directoryName ) );
					subDir = new DirectoryInfo( directoryName );
					/* テンポラリーのとき */
					if( (subDir.Attributes & myAttributes) == myAttributes ) {
						sNode.ImageIndex = 2;
						sNode.SelectedImageIndex = 2;
					/* フォルダのとき */
					} else {
						sNode.ImageIndex = 1;
						sNode.SelectedImageIndex = 1;
					}
					sNode.Nodes.Add("\\");
				}
			}
			catch
			{
				return;
			}                    

		}

    }
}
