namespace 極窓Mobile
{
    class ClassConst
    {
        /// <summary>
        /// Shown after a prefix by FormFile_Rename when pFileNameCheck rejects a name.
        /// </summary>
        public static string p_cMSG_NO_FILENAME = "ファイル名で使えない文字(\\ / : * ? \" < > | ;)があります。";
        /// <summary>
        /// Shown when a file cannot be renamed, such as when the new name is already taken.
        /// </summary>
        public static string p_cMSG_RENAME_ERR = "ファイル名の変更に失敗しました。";
        public static string p_cAPP_NAME = "極窓Mobile";
    }
}
