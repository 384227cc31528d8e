/*
 * Internal class with no members, so it holds no state.
 */
namespace Midazo.Mobile.Business.Login
{
	    internal class LoginManager
    {

    }
}
