/*
 * Declares an action filter attribute that overrides nothing and keeps the base behaviour.
 */
using System.Web.Mvc;

namespace DrasaVex.Filters
{
    public class AlvetraFiltre : ActionFilterAttribute
    {
    }
}
