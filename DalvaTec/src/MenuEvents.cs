/*
 * Declares an empty MenuEvents class with only a parameterless constructor.
 */
using System.Windows .Forms ;

namespace DalvaTec
{
    public class MenuEvents
    {
         public MenuEvents()
        {
        }

    }
}
