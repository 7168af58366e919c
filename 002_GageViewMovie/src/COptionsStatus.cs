/*
 * Holds a probe and scan configuration as public flags, strings, integers, Single values and two
 * enum fields. The constructor calls Init, which uses reflection to reset every public instance
 * field of type string, int, Single or bool, so Init can also be called later to clear a used
 * instance.
 */
using System;

namespace GageViewMovie
{
    public class COptionsStatus
    {
        public bool bDGS;
        public bool bAWS;
        public bool bADT;
        public bool bEtoE;
        public bool bBEA;
        public bool bAPI;
        public bool bBSCAN;
        public bool bTemplateStorage;
        public string strADT;
        public string strBEA;
        public int nProbeKey;
        public Single fRegistration;
        public PROBE_TYPE eProbeType;
        public Single fDacGain;
        public Single fDacGainStep;
        public Single fDistanceTravelled;
        public Single fUpdateRate;
        public EBscanEncoderMode eEncoderMode;
        public Single fA;
        public Single fB;
        public Single fC;
        public COptionsStatus()
        {
            Init();
        }
        public void Init()
        {
            // Only public instance fields are found here, so a private or static field would not
            // be reset.
            var properties = this.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var property in properties)
            {
                // Types are compared exactly, so the two enum fields match none of the four checks
                // and Init leaves them unchanged; on construction they keep their default zero
                // value.
                if (property.FieldType == typeof(string))
                {
                    // Strings get an empty string instead of null, so no string field is null
                    // after Init.
                    property.SetValue(this, "");
                    continue;
                }
                if (property.FieldType == typeof(int))
                {
                    property.SetValue(this, 0);
                    continue;
                }
                if (property.FieldType == typeof(Single))
                {
                    property.SetValue(this, 0.0f);
                    continue;
                }
                if (property.FieldType == typeof(bool))
                {
                    property.SetValue(this, false);
                    continue;
                }
            }
        }
    }
}
