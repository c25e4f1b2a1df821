using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace 極窓Mobile
{
    /// <summary>
    /// Has no members, so it carries no state or behavior.
    /// </summary>
    class ClassMain 
    {

    }
}
