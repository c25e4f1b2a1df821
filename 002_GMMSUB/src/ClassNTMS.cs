/*
 * Settings record that FormMS_Custom writes to and reads from its XML file.
 */
namespace GMM_SUB
{
	public class ClassNTMS
    {
        public int intPlay;
        public int intSize = 1;
        public int intBom = 10;

    }
}
