/*
 * Info builds an IdentityInfo from the executing assembly on first call, then returns that cached
 * instance.
 */
using System.Reflection;

namespace ElveZa
{	
  public class Identity 
  {	private static IdentityInfo	info;

    public static IdentityInfo
    Info()
    { if(info == null)
      { info = new IdentityInfo(Assembly.GetExecutingAssembly());
      }
      return info;
    }
  }
}
