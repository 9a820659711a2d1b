using System.Windows.Forms;

using Northwoods.Go;
using ElveZa.Remote;

namespace ElveZa
{
}
