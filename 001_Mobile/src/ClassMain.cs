/*
 * Entry point: runs FormMain as the application's main window until that window closes.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace 極窓Mobile
{
    /// <summary>
    /// プログラムの開始点。FormMain を作って表示します。
    /// </summary>
    class ClassMain 
    {
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
