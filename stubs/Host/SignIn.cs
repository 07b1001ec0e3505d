// Stand-in for the host CAD program: its sign-in option. --sign-in USER:TOKEN signs the local user in
// at start through the sign-in service stand-in of part 063 (NetSSO), whose observers hear the login.
using System;

namespace Host
{
    public partial class Session
    {
        partial void SignIn(string user, string token)
        {
            Autodesk.Revit.AdWebServicesBase.SignIn(user, token);
            Console.WriteLine("Host stand-in: signed in as " + user);
        }
    }
}
