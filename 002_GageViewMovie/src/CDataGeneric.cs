using System.Linq;

namespace GageViewMovie
{
    /// <summary>
    /// General utilty class to return the command attarched to the
    /// object EParamType being returned. All command types are derived from here.
    /// </summary>
    /// <typeparam name="TValueType"></typeparam>
    /// <typeparam name="TValueListType"></typeparam>
    public class CData<TValueType, TValueListType> : CData
    {
        /// <summary>
        /// The attach and detach are in the parent class CData. This type
        /// of classes are used to update GageView UI. When there is a 
        /// change in value the UI needs to be notified.
        /// </summary>
        /// <param name="eType"></param>
        public CData(EParamType eType)
            : base(eType)
        {
        }

    } // end class CData
}
