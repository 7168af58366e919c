/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.IO.Ports;

namespace GageViewMovie
{
    public class cDeviceProperty
    {
        public cDeviceProperty()
        {
        }
    }
}
