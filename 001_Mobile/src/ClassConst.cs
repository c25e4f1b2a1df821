namespace 極窓Mobile
{
    class ClassConst
    {
        /// <summary>
        /// Shown after a prefix by FormFile_Rename when pFileNameCheck rejects a name.
        /// </summary>
        public static string p_cMSG_NO_FILENAME = "ファイル名で使えない文字(\\ / : * ? \" < > | ;)があります。";
        public static string p_cAPP_NAME = "極窓Mobile";
    }
}
