using System.Windows.Forms;
using Borland.Delphi;

namespace JustADataUnit
{
    /// <summary>
    /// The unit's form holds nothing: the unit serves only its shared data set and view.
    /// </summary>
    [TUnitName("JustADataUnit")]
    public class JustADataForm : Form
    {
    }
}
