/*
 * Holds the interface strings as static fields with built-in defaults, which gFileRead can
 * override from a UTF-8 text file. In that file, a line that is exactly "[COMMON]" or "[MAIN]"
 * (any case) picks which keys the lines after it are checked against. Each such line is matched by
 * mCompStr as "KEY=value". If a key appears more than once, the later line wins, and a missing
 * file leaves every default in place.
 */
using System;
using System.IO;
using System.Text;


namespace 極窓Mobile
{
	/// <summary>
	/// 言語文字列定義クラス
	/// </summary>
	public class ClassLanguage
	{
		#region 文字列定義
		/* common */
		public static string g_strCM_TITLE = "極窓Mobile";

		/* form frmMain */
		public static string g_strMN_TAB_PATH = "パス";
		public static string g_strMN_TAB_EXT = "拡張子判別";
		public static string g_strMN_TAB_FILE = "ファイル";

		/* メニュー:メイン */
		public static string g_strMN_MNU_FILE = "ファイル";
		public static string g_strMN_MNU_FILE_INFO = "ファイル情報の変更";
		public static string g_strMN_MNU_FILE_OPEN = "ファイルを開く";
		public static string g_strMN_MNU_FILE_MULTI = "一括処理";
		public static string g_strMN_MNU_FILE_MULTI_REPLACE = "ファイル名置換";
		public static string g_strMN_MNU_FILE_MULTI_NUMBER = "ファイル名連番";
		public static string g_strMN_MNU_FILE_MULTI_CONVERT = "ファイル名変換";
		public static string g_strMN_MNU_FILE_END = "終了";
		public static string g_strMN_MNU_HELP = "ヘルプ";
		public static string g_strMN_MNU_HELP_ABOUT = "バージョン情報";
		public static string g_strMN_MNU_HELP_EXTLIST = "対応拡張子";
		public static string g_strMN_MNU_HELP_MS = "ＭＳ＋＋";
		public static string g_strMN_MNU_HELP_NP = "ナンプレ";
		public static string g_strMN_MNU_HELP_UNIT = "単位変換";
		public static string g_strMN_MNU_HELP_STOPWATCH = "ストップウォッチ";
		public static string g_strMN_MNU_HELP_CALENDAR = "カレンダー";
		public static string g_strMN_MNU_HELP_MEMO = "メモ帳";
		public static string g_strMN_MNU_HELP_TEXTENC = "テキスト暗号";
		#endregion

		/* 言語ファイル読み込み */
		/* 文字列取得 */
		public static void gFileRead ( string strFile )
		{
			string strData = "";
			string strKeyword = "";

			// No file means no change and no error.
			if ( !File.Exists( strFile ) ) {
				return;
			}
			using ( StreamReader sR = new StreamReader ( strFile,
							Encoding.GetEncoding ( "UTF-8" ) ) ) {
        
				while ( (strData = sR.ReadLine()) != null )
				{
					// The whole line is compared, so a header with surrounding spaces is not
					// recognised.
					if( strData.ToUpper() == "[COMMON]" )
					{
						strKeyword = "COMMON";
					}
					else if( strData.ToUpper() == "[MAIN]" )
					{
						strKeyword = "MAIN";
					}
					/* 参照項目のとき */
					else
					{
						// Lines before the first header reach no case and are ignored. A header
						// other than the two above falls into this branch as an ordinary line of
						// the current section.
						switch ( strKeyword ) {
							/* 共通ファイル */
							case "COMMON":
								mCompStr( strData, "TITLE" , ref g_strCM_TITLE );
								break;
							/* 本体 */
							case "MAIN":
								// Keys that share a prefix do not collide, because the match
								// includes "=". For the line "MNU_FILE_INFO=x", the check for
								// "MNU_FILE" compares "MNU_FILE_" against "MNU_FILE=" and fails.
								mCompStr( strData, "TAB_PATH" , ref g_strMN_TAB_PATH );
								mCompStr( strData, "TAB_EXT" , ref g_strMN_TAB_EXT );
								mCompStr( strData, "TAB_FILE" , ref g_strMN_TAB_FILE );
								mCompStr( strData, "MNU_FILE" , ref g_strMN_MNU_FILE );
								mCompStr( strData, "MNU_FILE_INFO" , ref g_strMN_MNU_FILE_INFO );
								mCompStr( strData, "MNU_FILE_OPEN" , ref g_strMN_MNU_FILE_OPEN );
								mCompStr( strData, "MNU_FILE_MULTI" , ref g_strMN_MNU_FILE_MULTI );
								mCompStr( strData, "MNU_FILE_MULTI_REPLACE" , ref g_strMN_MNU_FILE_MULTI_REPLACE );
								mCompStr( strData, "MNU_FILE_MULTI_NUMBER" , ref g_strMN_MNU_FILE_MULTI_NUMBER );
								mCompStr( strData, "MNU_FILE_MULTI_CONVERT" , ref g_strMN_MNU_FILE_MULTI_CONVERT );
								mCompStr( strData, "MNU_FILE_END" , ref g_strMN_MNU_FILE_END );
								mCompStr( strData, "MNU_HELP" , ref g_strMN_MNU_HELP );
								mCompStr( strData, "MNU_HELP_ABOUT" , ref g_strMN_MNU_HELP_ABOUT );
								mCompStr( strData, "MNU_HELP_EXTLIST" , ref g_strMN_MNU_HELP_EXTLIST );
								mCompStr( strData, "MNU_HELP_MS" , ref g_strMN_MNU_HELP_MS );
								mCompStr( strData, "MNU_HELP_NP" , ref g_strMN_MNU_HELP_NP );
								mCompStr( strData, "MNU_HELP_UNIT" , ref g_strMN_MNU_HELP_UNIT );
								mCompStr( strData, "MNU_HELP_STOPWATCH" , ref g_strMN_MNU_HELP_STOPWATCH );
								mCompStr( strData, "MNU_HELP_CALENDAR" , ref g_strMN_MNU_HELP_CALENDAR );
								mCompStr( strData, "MNU_HELP_MEMO", ref g_strMN_MNU_HELP_MEMO );
					
								mCompStr( strData, "MNU_HELP_TEXTENC" , ref g_strMN_MNU_HELP_TEXTENC );
								break;
							
							default:
								break;
						}
					}
				}
			}

		}

		private static void mCompStr( string strData, string strKey, ref string r_strData )
		{
			// Guards the Substring below. "TITLE" (5 characters) is shorter than "TITLE=" (6) and
			// is skipped, while "TITLE=" itself gives an empty value.
			if( strKey.Length + 1 > strData.Length )
			{
				return;
			}

			// Only the key part is upper-cased, so "title=Abc" sets "Abc" and the value's case is
			// kept. Spaces are not trimmed, so "TITLE = Abc" does not match.
			if( strData.Substring( 0 , strKey.Length + 1 ).ToUpper() == strKey + "=" )
			{
				r_strData = strData.Substring( strKey.Length + 1 );
			}
		}
	}


}//namespace
