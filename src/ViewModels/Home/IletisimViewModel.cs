/*
 * Adds no members, carrying only what BaseViewModel provides.
 */
using System.Web;

namespace DrasaVex.ViewModels.Home
{
    public class IletisimViewModel:BaseViewModel
    {
    }
}
