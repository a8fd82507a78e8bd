/*
 * Declares an empty application class with no startup or request handling.
 */
using System.Web;

namespace ASP
{
    public class GlobalParam : HttpApplication
    {
    }
}
