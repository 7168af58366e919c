/*
 * Holds one instrument parameter as a number, a display string and optional keyed value lists, and
 * keeps the string in step with the value. Setters check the new value against the min and max and
 * the invalid-value list, store it, then call Invalidate. Invalidate rebuilds the text from
 * htVList for key types, or from the number with m_strValueformat and the data manager's number
 * format for other non-string types, and then runs UpdateNavTable. Unit-dependent floats move
 * between the shown unit and microseconds using the velocity and unit parameters held by
 * CDataManger.s_DataManager. Listeners receive commands through CommandEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace GageViewMovie
{
  public class CData
  {
    public const float DEPTH_LOS_VALUE = -100.0f;
    public const int  NO_OF_SOFTKEYS = 5;
    protected static float s_fMultiplier = 0.5f;

    /// <summary>
    /// Shared by every instance and multiplied into the velocity in both unit conversions, so
    /// changing it rescales every unit-dependent parameter at once.
    /// </summary>
    public static float s_fModeMultiplier;
    public static float s_fGateCoarseIncrement;

    /// <summary>
    /// Raised by FireCommand with the sender's parameter type, a command code and optional
    /// arguments; when no handler is attached, nothing is raised.
    /// </summary>
    public virtual event CommandHandler CommandEvent;
    public delegate void CommandHandler(EParamType source, int paramCmd, params object[] args);
    public delegate void DataChangedHandler(EParamType source, string strValue, int nCurssor);
    protected int m_nMaxPrecision = 3;

    protected Dictionary<string, string> m_htCommandListener = new Dictionary<string, string>();
    protected DataChangedHandler m_dataDelegate;
    protected CData m_oParentData;
    protected string m_strNamePrefix;
    protected string m_strName;
    protected string m_strUnit;

    /// <summary>
    /// UpdateNavTable and GetReadingInfo test this to pick the few parameter types that need
    /// special handling.
    /// </summary>
    public EParamType m_eParamType;
    /// <summary>
    /// Selects how SetValue parses input, how Invalidate builds the text and what GetNumirecValue
    /// returns; m_eValueListType below separately decides key lookups in SetValue(int),
    /// UpdateString and GetDisplayString.
    /// </summary>
    public EValueType m_eValueType;
    public EValueType m_eValueListType;
    public string m_strValueformat;
    protected string m_strDbValue;
    protected string m_strValue;
    protected float m_fValue;
    protected float m_fDbValue;
    public float m_fOldValue;
    protected float m_dMaxValue;
    public float m_dMinValue;
    public float m_dDefaultValue;
    public float m_dIncrement;
    protected List<string> m_arMultiValue;
    protected int m_nMultiValueIndex;
    protected string m_strImageFileName;

    /// <summary>
    /// Current index into htVList and htKeyList; the Db pair below is the same for the value read
    /// by GetNumirecDbValue.
    /// </summary>
    protected int m_nCurrentVlaueListIndex = 0;
    protected int m_nCurrentVlaueListGroup=0;
    protected int m_nCurrentDbVlaueListIndex = 0;
    protected int m_nCurrentDbVlaueListGroup=0;

    /// <summary>
    /// Values that SetValue(float) rejects even when they lie inside the min and max range; a match
    /// must be exact.
    /// </summary>
    public List<float> arrInvalidVList;
    /// <summary>
    /// For key types, htVList maps a list index to the object shown as text, and htKeyList maps the
    /// same index to the numeric key that callers pass in.
    /// </summary>
    public Dictionary<int, object> htVList;
    public Dictionary<int, int> htKeyList;
    public Dictionary<int, EParamCMD> htCmdList;
    public Dictionary<int, string> htImageList;
    public Dictionary<int, object> htSoftKeys;

    /// <summary>
    /// Per-form tables; when htKeyList is null, GetNumirecValue and GetDisplayString read the
    /// EForm.form_All entry instead.
    /// </summary>
    public Dictionary<EForm, Dictionary<int, object>> htVLists;
    public Dictionary<EForm, Dictionary<int, int>> htKeyLists;
    public Dictionary<EForm, Dictionary<int, EParamCMD>> htCmdLists;
    public Dictionary<EForm, Dictionary<int, string>> htImageLists;
    public Dictionary<EForm, Dictionary<int, object>> htSoftKeysList;
    public Dictionary<EForm, Dictionary<int, EOperationalMode>> htInvalidModeList;
    public Dictionary<string, Dictionary<int, object>> htUnitVLists;

    protected EForm m_eForm;
    protected int m_nGroups;
    protected int m_nCurssorLocation;
    protected bool m_bGeneral = false;
    protected bool m_bVariableResolution = false;
    protected bool m_bUnitDependent=false;

    /// <summary>
    /// The per-form dictionaries are created here, but htVList, htKeyList and the other single
    /// tables stay null. They must be assigned before a key-type value is set or displayed, because
    /// Invalidate reads htVList without a null check.
    /// </summary>
    public CData(EParamType eType)
    {
      m_strValue = "";
      m_nCurrentVlaueListIndex = 0;
      m_nCurrentDbVlaueListIndex = 0;
      m_nCurrentVlaueListGroup = 0;
      m_eParamType = eType;
      htVLists = new Dictionary<EForm, Dictionary<int, object>>();
      htKeyLists = new Dictionary<EForm, Dictionary<int, int>>();
      htCmdLists = new Dictionary<EForm, Dictionary<int, EParamCMD>>();
      htSoftKeysList = new Dictionary<EForm, Dictionary<int, object>>();
      htImageLists = new Dictionary<EForm, Dictionary<int, string>>();
      htUnitVLists = new Dictionary<string, Dictionary<int, object>>();
      htInvalidModeList = new Dictionary<EForm, Dictionary<int, EOperationalMode>>();
    }
    /// <summary>
    /// The naming Init must run first so that m_strValueformat is in place before the numeric Init
    /// formats the default value.
    /// </summary>
    internal void Init(string strName, string strNamePrefix, string strUnit, string strValueformat, string strImageFileName, 
      float dMinValue, float dMaxValue, float dDefaultValue, float dIncrement, EValueType eValueType, EValueType eValueListType, int nMaxLength, bool bUnitDependentFlag)
    {
      Init(strName, strNamePrefix, strUnit, strValueformat, strImageFileName);
      Init(dMinValue, dMaxValue, dDefaultValue, dIncrement, eValueType, eValueListType, nMaxLength, bUnitDependentFlag);
    }

    public void Init(string strName, string strNamePrefix, string strUnit, string strValueformat, string strImageFileName)
    {
      m_strName = strName;
      m_strNamePrefix = strNamePrefix;
      m_strUnit = strUnit;
      m_strValueformat = strValueformat;
      m_strImageFileName = strImageFileName;
    }
    public void Init(string strName, string strNamePrefix)
    {
      m_strName = strName;
      m_strNamePrefix = strNamePrefix;
    }
    /// <summary>
    /// Default, current and old value all start at dDefault. Floats get their text from the format,
    /// and key types let UpdateString map the default key to a list index. If an exception occurs,
    /// such as a bad format, the call ends early: the numeric fields stay set and the text keeps
    /// its earlier content.
    /// </summary>
    public void Init(float dMinValue, float dMaxValue, float dDefault, float dIncrement, EValueType eValueType, EValueType eValueListType, int nMaxLength, bool bUnitFlag)
    {

      m_fOldValue = m_dDefaultValue = m_fValue = dDefault;
      m_dMinValue = dMinValue;
      m_dMaxValue = dMaxValue;
      m_dIncrement = dIncrement;
      m_eValueType = eValueType;
      m_eValueListType = eValueListType;
      m_bUnitDependent = bUnitFlag;
      try
      {
        switch (eValueType )
        {
          case EValueType.value_Float:
            m_strValue = Value.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
            break;
          case EValueType.value_Key:
            UpdateString((int)dDefault);
            break;
          default:
            break;
        }
      }
      catch
      {
        return;
      }
 
    }


    /// <summary>
    /// The default passes through SetValue, so the range and invalid-list checks still apply.
    /// Invalidate runs even when the set is rejected and refreshes the text from whatever value
    /// remains. For Int and Key, the cast truncates: a default of 2.7 becomes 2.
    /// </summary>
    public virtual void SetToDefaultValue()
    {
      switch (m_eValueType)
      {
        case EValueType.value_Float:
          SetValue(m_dDefaultValue);
          Invalidate();
          break;
        case EValueType.value_Int:
        case EValueType.value_Key:
          SetValue((int)m_dDefaultValue);
          Invalidate();
          break;
        case EValueType.value_String:
          SetValue("");
          Invalidate();
          break;
        default:
          break;
      }

    }

    /// <summary>
    /// ImageFileName, General and the string properties below hold plain fields; the string setters
    /// turn null into "".
    /// </summary>
    public virtual string ImageFileName
    {
      get
      {
        return m_strImageFileName;
      }
      set
      {
        m_strImageFileName = value;
      }
    }

    public virtual bool General
    {
      get
      {
        return m_bGeneral;
      }
      set
      {
        m_bGeneral = value;
      }
    }
    public virtual string Name
    {
      get
      {
        return m_strName;
      }
      set
      {
        m_strName = value == null ? "" : value;
      }
    }

    public virtual string NamePrefix
    {
      get
      {
        return m_strNamePrefix;
      }
      set
      {
        m_strNamePrefix = value == null ? "" : value;
      }
    }
    public virtual string Unit
    {
      get
      {
        return m_strUnit;
      }
      set
      {
        m_strUnit = value == null ? "" : value;
      }
    }

    public int MaxPrecision
    {
      get
      {
        return m_nMaxPrecision;
      }
      set
      {
        m_nMaxPrecision = value;
      }
    }


    public virtual float MaxValue
    {
      get
      {
        return m_dMaxValue;
      }
      set
      {
        m_dMaxValue = value;
      }
    }

    public bool UnitDependent
    {
      get
      {
        return m_bUnitDependent;
      }
      set
      {
        m_bUnitDependent = value;
      }
    }

    protected bool m_bEnabledObject = true;
    public virtual bool EnabledObject
    {
      get
      {
        return m_bEnabledObject;
      }
      set
      {
        m_bEnabledObject = value;
      }
    }
    /// <summary>
    /// For non-string types, Invalidate rebuilds m_strValue from the value, so text assigned here
    /// is overwritten at once; only string-type parameters keep it.
    /// </summary>
    public virtual string StringValue
    {
      get
      {
        return m_strValue;
      }
      set
      {
        m_strValue = value;
        Invalidate();
      }
    }
    /// <summary>
    /// Text is parsed with the current number format. A unit-dependent float is read in the current
    /// unit and converted to microseconds before the range check, so for those parameters min and
    /// max are in microseconds. A parse failure is caught and returns false.
    /// </summary>
    public virtual bool SetValue(string newValue)
    {
      bool bret = false;
      try
      {
        switch (m_eValueType)
        {
          case EValueType.value_Float:
            bret = m_bUnitDependent ? SetValue(ConvertCurrentUnitToMicroseconds(Convert.ToSingle(newValue, CDataManger.s_DataManager.m_nfiCurrentFormat)))
              : SetValue(Convert.ToSingle(newValue, CDataManger.s_DataManager.m_nfiCurrentFormat));
            break;
          case EValueType.value_Int:
          case EValueType.value_Key:
            // int.Parse uses the thread culture here, not m_nfiCurrentFormat.
            bret = SetValue(int.Parse(newValue));
            break;
          case EValueType.value_String:
            // A string-type value is stored as given, without Invalidate or UpdateNavTable.
            m_strValue = newValue;
            bret = true;
            break;
          default:
            break;
        }
      }
      catch
      {
        bret = false;
      }
      return bret;
    }

    /// <summary>
    /// Same dispatch as the string overload, but for objects. The string case goes through the
    /// virtual SetStringValue so that subclasses can intercept it. A null object in that case
    /// throws inside ToString and ends in false.
    /// </summary>
    public virtual bool SetValue(object objValue)
    {
      bool bret = false;
      try
      {
        switch (m_eValueType)
        {
          case EValueType.value_Float:
            bret = m_bUnitDependent ? SetValue(ConvertCurrentUnitToMicroseconds(Convert.ToSingle(objValue))) : SetValue(Convert.ToSingle(objValue));
            break;
          case EValueType.value_Int:
          case EValueType.value_Key:
            bret = SetValue(Convert.ToInt32(objValue));
            break;
          case EValueType.value_String:
            bret = SetStringValue(objValue.ToString());
            break;
          default:
            break;
        }
      }
      catch
      {
        bret = false;
      }
      return bret;

    }
    public virtual bool SetStringValue(string strValue)
    {
      m_strValue = strValue;
      return true;
    }
    /// <summary>
    /// Bounds are inclusive and MaxValue is virtual. With min 0 and max 10, the value 10 is
    /// accepted, while 10.001 returns false and leaves the stored value unchanged.
    /// </summary>
    public virtual bool SetValue(float fnewValue)
    {
      bool bret = true;
      if (fnewValue < m_dMinValue || fnewValue > MaxValue || (arrInvalidVList != null && arrInvalidVList.Contains(fnewValue)))
      {
        bret = false;
      }
      else
      {
        Value = fnewValue;
        Invalidate();
      }
      return bret;
    }
    /// <summary>
    /// For key lists, htKeyList is searched for the entry whose key value equals nValue, and its
    /// index is selected. With {0:5, 1:10}, SetValue(10) selects index 1; SetValue(7) returns false
    /// and keeps the old index. Without htKeyList, nValue is used directly as the index and
    /// Invalidate is not called. Non-key numeric types store the number and its formatted text;
    /// string types return false.
    /// </summary>
    public virtual bool SetValue(int nValue)
    {
      bool bret = false;
      if (m_eValueListType == EValueType.value_Key)
      {
        if (htKeyList != null)
        {
          IDictionaryEnumerator ie = htKeyList.GetEnumerator();
          while (ie.MoveNext())
          {
            if ((int)ie.Value == nValue)
            {
              CurrentVlaueListIndex = (int)ie.Key;
              Invalidate();

              bret = true;
              break;
            }
          }
        }
        else if (htKeyLists != null)
        {
          CurrentVlaueListIndex = nValue;
          bret = true;
        }
      }
      else
         if (m_eValueType != EValueType.value_String)
      {
        Value= nValue;
        m_strValue = nValue.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
        bret = true;
      }
      return bret;
    }
    /// <summary>
    /// Works like SetValue(int) but without validation. An unmatched key keeps the previous index,
    /// and an empty htVList gives "". Numeric types write m_fValue directly, bypassing any Value
    /// override, and UpdateNavTable runs in every case.
    /// </summary>
    public virtual void UpdateString(int nValue)
    {
      if (m_eValueListType == EValueType.value_Key && htKeyList != null)
      {
        IDictionaryEnumerator ie = htKeyList.GetEnumerator();
        while (ie.MoveNext())
        {
          if ((int)ie.Value == nValue)
          {
            CurrentVlaueListIndex = (int)ie.Key;
            break;
          }
        }
        int nCount = htVList.Count;
        if (nCount == 0)
          m_strValue = "";
        else
          if (htVList.ContainsKey(CurrentVlaueListIndex))
            m_strValue = htVList[CurrentVlaueListIndex].ToString();
      }
      else
        if (m_eValueType != EValueType.value_String)
      {
        m_fValue = nValue;
        m_strValue = nValue.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
      }
      UpdateNavTable();
    }
    /// <summary>
    /// Uses htVList keys 0 and 1 directly for false and true, with no htKeyList lookup.
    /// </summary>
    public virtual void UpdateString(bool newValue)
    {
      int nKey = 0;
      if (newValue)
        nKey = 1;
      m_strValue = htVList.Count == 0 ? "" : htVList[nKey].ToString();
    }
    /// <summary>
    /// Goes through the int overload, so for key lists htKeyList must contain the values 0 and 1.
    /// </summary>
    public virtual bool SetValue(bool newValue)
    {
      return SetValue(newValue ? 1 : 0);
    }

    public virtual DataTable Datatable
    {
      get
      {
        return null;
      }
    }
    public virtual DataRow Datarow
    {
      get
      {
        return null;
      }
    }
    /// <summary>
    /// Key type with htKeyList: returns the key mapped to the current index. Key type without
    /// htKeyList: takes the form_All text and returns its length minus the position of '.'. For
    /// "0.25" that is 4 − 1 = 3, and for "10", which has no dot, it is 2 + 1 = 3. Any lookup
    /// failure returns the index itself. Int rounds the float with Convert.ToInt32, so 2.5 gives 2.
    /// </summary>
    public virtual object GetNumirecValue()
    {
      if (m_eValueType == EValueType.value_Key && htKeyList != null)
      {
        return htKeyList[CurrentVlaueListIndex];
      }
      else
        if (m_eValueType == EValueType.value_Key && htVLists != null)
        {
          try
          {
            Dictionary<int, object> ht = htVLists[EForm.form_All];
            string str = ht[CurrentVlaueListIndex].ToString();
            return str.Length - str.IndexOf(".");
          }
          catch
          {
            return CurrentVlaueListIndex;
          }
        }
        else if (m_eValueType == EValueType.value_Int)
        {
          return Convert.ToInt32(Value);
        }
      return Value;
    }
    public virtual string GetStringValueForRemote()
    {
      return StringValue;
    }
    /// <summary>
    /// A Key type indexes htKeyList with the Db index and has no catch, so a missing entry or a
    /// null table throws to the caller.
    /// </summary>
    public virtual object GetNumirecDbValue()
    {
      switch (m_eValueType)
      {
        case EValueType.value_Float:
          return m_fDbValue;
        case EValueType.value_Int:
          return Convert.ToInt32(m_fDbValue);
        case EValueType.value_Key:
          return htKeyList[m_nCurrentDbVlaueListIndex];
        default:
          break;
      }
      return m_fDbValue;
    }
    public virtual float Value
    {
      get
      {
        return m_fValue;
      }
      set
      {
        m_fValue = value;
      }
    }

    /// <summary>
    /// Unlike CurrentDbVlaueListIndex, this setter does not call Invalidate, so callers that change
    /// it must refresh the text themselves.
    /// </summary>
    public virtual int CurrentVlaueListIndex
    {
      get
      {
        return m_nCurrentVlaueListIndex;
      }
      set
      {
        m_nCurrentVlaueListIndex = value;
      }
    }
    public virtual int CurrentDbVlaueListIndex
    {
      get
      {
        return m_nCurrentDbVlaueListIndex;
      }
      set
      {
        m_nCurrentDbVlaueListIndex = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Only the two floating gate enable parameters report to the data manager's mode array; every
    /// other type does nothing here. It runs after each Invalidate and UpdateString.
    /// </summary>
    protected virtual void UpdateNavTable()
    {
      if (m_eParamType == EParamType.param_GateFloatEnable2)
        CDataManger.s_DataManager.UpdateModeArray(this, 1, EOperationalMode.mode_FloatGateEnable2);
      if (m_eParamType == EParamType.param_GateFloatEnable1)
        CDataManger.s_DataManager.UpdateModeArray(this, 1, EOperationalMode.mode_FloatGateEnable1);
    }
    /// <summary>
    /// A key type throws if htVList has no entry for the current index. A string type's text is
    /// left untouched, and only UpdateNavTable runs.
    /// </summary>
    public virtual void Invalidate()
    {
      if (m_eValueType == EValueType.value_Key)
      {
        m_strValue = htVList.Count == 0 ? "" : htVList[CurrentVlaueListIndex].ToString();
      }
      else if (m_eValueType != EValueType.value_String)
      {
        m_strValue = Value.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
      }
      UpdateNavTable();
    }
    /// <summary>
    /// Both display helpers give "Name: value". This one takes the format as an argument; the next
    /// one uses the parameter's own format.
    /// </summary>
    public virtual string GetDisplayFormatString(string strFormat, float fValue)
    {
      return Name + ": " + fValue.ToString(strFormat, CDataManger.s_DataManager.m_nfiCurrentFormat);
    }
    public virtual string GetDisplayString(float fValue)
    {
      return Name + ": " + fValue.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
    }
    /// <summary>
    /// Key values are found through htKeyList and shown from htVList; without htKeyList, nValue
    /// indexes the form_All table directly. No match, or any failed lookup, leaves the value empty,
    /// giving "Name: ".
    /// </summary>
    public virtual string GetDisplayString(int nValue)
    {
      string strValue = "";
      int nKey = 0;
      try
      {
        if (m_eValueListType == EValueType.value_Key)
        {
          if (htKeyList != null)
          {
            IDictionaryEnumerator ie = htKeyList.GetEnumerator();
            while (ie.MoveNext())
            {
              if ((int)ie.Value == nValue)
              {
                nKey = (int)ie.Key;
                strValue = htVList[nKey].ToString();
                break;
              }
            }
          }
          else
              strValue = htVLists[EForm.form_All][nValue].ToString();
        }
        else
          if (m_eValueType != EValueType.value_String)
        {
          strValue = nValue.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
        }
      }
      catch
      {

      }
      return Name + ": " + strValue;
    }
    public virtual void FireCommand(EParamType sender, int paramCmd)
    {
      FireCommand(sender, paramCmd, null);
    }
    /// <summary>
    /// The two-argument overload passes null as args, so handlers must accept a null array.
    /// </summary>
    public virtual void FireCommand(EParamType sender, int paramCmd, params object[] args)
    {
      if (CommandEvent != null)
        CommandEvent(sender, paramCmd, args);
    }

    /// <summary>
    /// The sender and value are ignored; the text is simply rebuilt from this object's own state.
    /// </summary>
    public virtual void OnParentDataChanged(EParamType sender, string strValue, int nCurssor)
    {
      Invalidate();
    }

    #region Help Functions

    /// <summary>
    /// Finds the largest "F" precision, up to nMaxPrecision, at which fTemp stays below the width
    /// limit. fRef starts at 10^(nWidth − nMaxPrecision − 1) and grows tenfold for each digit of
    /// precision given up. With nWidth 6 and nMaxPrecision 3, fRef starts at 100: 42 gives "F3",
    /// and 1234 passes 100 and 1000 before fitting under 10000, giving "F1". A value that never
    /// fits is clamped to "F0".
    /// </summary>
    public String UpdateStringValueFormat(float fTemp, int nWidth, int nMaxPrecision)
    {
      int i;
      float fRef = 1.0f;
     
      for (i = 1; i < nWidth - nMaxPrecision; i++)
      {
        fRef *= 10.0f;
      }
      for (i = nMaxPrecision; i >= 0; i--)
      {
        if (fTemp < fRef)
          break;
        fRef *= 10;
      }

      if (i < 0)
        i = 0;
      return "F" + i;
    }


    /// <summary>
    /// Scales only when the global unit is millimetres (0.03937008 ≈ 1/25.4, so 25.4 mm becomes
    /// 1.0); any other unit returns the input unchanged.
    /// </summary>
    public static float ConvertToInch(float fTemp)
    {
      if ((EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue() == EUnitType.UNIT_Millimeter)
      {
        fTemp *= 0.03937008f;
      }
      return fTemp;
    }

    /// <summary>
    /// Also scales only in millimetre mode, treating the input as inches: 1.0 becomes 25.4.
    /// </summary>
    public static float ConvertToMm (float fTemp)
    {
      if ((EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue() == EUnitType.UNIT_Millimeter)
      {
        fTemp *= 25.4f;
      }
      return fTemp;
    }

    /// <summary>
    /// Divides distance by velocity × s_fModeMultiplier. With velocity 0.2 and multiplier 0.5, 1.0
    /// in gives 1 / 0.1 = 10 µs, and 25.4 mm converts to 1.0 in first and also gives 10.
    /// Microseconds pass through, and an unknown unit is treated as inches.
    /// </summary>
    protected virtual float ConvertCurrentUnitToMicroseconds(float fCurrentUnit)
    {
      float fVelocity = CDataManger.s_DataManager.m_oVelocityData.Value;
      float fCurrentTime;

      switch ((EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue())
      {
        case EUnitType.UNIT_Inch:
          fCurrentTime = (fCurrentUnit / (fVelocity * s_fModeMultiplier));
          break;
        case EUnitType.UNIT_Millimeter:
          fCurrentTime = (ConvertToInch(fCurrentUnit) / (fVelocity * s_fModeMultiplier));
          break;
        case EUnitType.UNIT_Microsecond:
          fCurrentTime = fCurrentUnit;
          break;
        default:
          fCurrentTime = (fCurrentUnit / (fVelocity * s_fModeMultiplier));
          break;
      }
      return fCurrentTime;
    }

    /// <summary>
    /// This is the inverse of the method above: with the same numbers, 10 µs × 0.2 × 0.5 = 1.0 in,
    /// or 25.4 mm. The input is returned unconverted when no velocity parameter exists.
    /// </summary>
    protected virtual float ConvertMicrosecondsToCurrentUnit(float fMicrosec)
    {
      if (CDataManger.s_DataManager.m_oVelocityData == null)
      {
        return fMicrosec; //Returning the unit without any conversion
      }

      float fVelocity = CDataManger.s_DataManager.m_oVelocityData.Value;
      float fCurrentUnit;

      switch ((EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue())
      {
        case EUnitType.UNIT_Inch:
          fCurrentUnit = (fMicrosec * fVelocity * s_fModeMultiplier);
          break;
        case EUnitType.UNIT_Millimeter:
          fCurrentUnit = ConvertToMm(fMicrosec * fVelocity * s_fModeMultiplier);
          break;
        case EUnitType.UNIT_Microsecond:
          fCurrentUnit = (fMicrosec);
          break;
        default:
          fCurrentUnit = (fMicrosec * fVelocity * s_fModeMultiplier);
          break;
      }
      return fCurrentUnit;
    }

    /// <summary>
    /// GetValueFormatString, GetMaximumPrecision and GetIncrement follow the same pattern: for
    /// unit-dependent parameters, inch and microsecond use 3 decimals and other units use 2. Change
    /// them together so that step size and shown precision stay in step.
    /// </summary>
    public virtual string GetValueFormatString(EUnitType eUnit)
    {
      string strFormat = "";

      if (!m_bUnitDependent)
        strFormat = m_strValueformat;
      else
        if (eUnit == EUnitType.UNIT_Inch || eUnit == EUnitType.UNIT_Microsecond)
          strFormat = "F3";
        else
          strFormat = "F2";

      return strFormat;
    }

    public virtual int GetMaximumPrecision(EUnitType eUnit)
    {
      int nMaxPrecison = m_nMaxPrecision;
      if (m_bUnitDependent)
      {
        if (eUnit == EUnitType.UNIT_Inch || eUnit == EUnitType.UNIT_Microsecond)
          nMaxPrecison = 3;
        else
          nMaxPrecison = 2;
      }
      return nMaxPrecison;
    }

    public virtual float GetIncrement(EUnitType eUnit)
    {
      float fIncrement = m_dIncrement;
      if (m_bUnitDependent)
      {
        if (eUnit == EUnitType.UNIT_Inch || eUnit == EUnitType.UNIT_Microsecond)
          fIncrement = 0.001f;
        else
          fIncrement = 0.01f;
      }
      return fIncrement;
    }

    /// <summary>
    /// A parameter that is not unit-dependent returns "", even when m_strUnit is set; an unknown
    /// unit shows "in".
    /// </summary>
    public virtual string GetUnitString(EUnitType eUnit)
    {
      string strUnit = m_strUnit;
      if (m_bUnitDependent)
      {
        switch (eUnit)
        {
          case EUnitType.UNIT_Millimeter:
            strUnit = "mm";
            break;
          case EUnitType.UNIT_Inch:
            strUnit = "in";
            break;
          case EUnitType.UNIT_Microsecond:
            strUnit = "µs";
            break;
          default:
            strUnit = "in";
            break;
        }
      }
      else
      {
        strUnit = ""; // so, the unit fields remain empty
      }

      return strUnit;
    }
    /// <summary>
    /// GetMaxValue and GetMinValue ignore the unit and return the stored limits, which for
    /// unit-dependent parameters are compared in microseconds.
    /// </summary>
    public virtual float GetMaxValue(EUnitType eUnit)
    {
      return MaxValue;
    }
    public virtual float GetMinValue(EUnitType eUnit)
    {
      return m_dMinValue;
    }

    /// <summary>
    /// Only the gain-step parameter returns a non-zero offset and the GAIN_STEP algorithm; every
    /// other parameter returns zeros.
    /// </summary>
    internal virtual void GetReadingInfo(ref short iOffset, ref short iAlgorithm)
    {
      if (m_eParamType == EParamType.param_GainStep)
      {
        iOffset = 120;
        iAlgorithm = Convert.ToInt16(EMeasurementAlgorithm.GAIN_STEP);
      }
      else
      {
        iOffset = 0;
        iAlgorithm = 0;
      }
    }

    /// <summary>
    /// Formats the stored Value without any unit conversion; string types return their text.
    /// </summary>
    public virtual string GetStringInCurrentUnit()
    {
      if (m_eValueType == EValueType.value_String)
        return m_strValue;

      return Value.ToString(m_strValueformat, CDataManger.s_DataManager.m_nfiCurrentFormat);
    }

    public virtual float GetDisplayValue()
    {
      return Value;
    }

    #endregion
  }
}
