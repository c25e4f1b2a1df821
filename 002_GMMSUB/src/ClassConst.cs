/*
 * Static strings shared by the forms, such as the message-box caption.
 */
namespace GMM_SUB
{
	class ClassConst
    {
        public static string p_cAPP_NAME = "極窓Mobile";

        public static string p_cMSG_NO_FILENAME = "ファイル名で使えない文字(\\ / : * ? \" < > | ;)があります。";
    }


}
