using System;

namespace GageViewMovie
{
    /// <summary>
    /// These are the levels of the movie tree. Values come from declaration order, starting at
    /// TopLevel = 0.
    /// </summary>
    public enum ETreeLevel
    {
        TopLevel,
        GageMovieLevel,
        MovieLevel,
        GageMovieFile,
        MovieFile
    }

    /// <summary>
    /// Screen Types
    /// </summary>    
    public enum EScreenType
    {
        /// <summary>
        /// The screen layouts take their values from order, starting at Screen_Split = 0.
        /// Reordering them changes what a stored layout number means.
        /// </summary>
        Screen_Split,
        Screen_Full,
        Screen_Inspection,
        Screen_PullOut
    }

    public enum EUnitType
    {
        UNIT_Inch,
        UNIT_Millimeter,
        UNIT_Microsecond,
        /// <summary>
        /// This is a count of unit types, which is 3, and not a real unit. Add new units above it.
        /// </summary>
        END_UNIT_TYPES
    }

    public enum EXAxisScaleType
    {
        X_AXIS_Off,
        X_AXIS_Standard,
        X_AXIS_SoundPath,
        X_AXIS_LegMode,
        /// <summary>
        /// This is a count of the X-axis scale types before it, which is 4. It is not a selectable
        /// scale.
        /// </summary>
        END_X_AXIS_SCALE_TYPES
    }

    public enum EYAxisScaleType
    {
        Y_AXIS_100_Pct,
        Y_AXIS_110_Pct,
        /// <summary>
        /// This is a count of the Y-axis scales, which is 2. It is not a scale.
        /// </summary>
        END_Y_AXIS_SCALE_TYPES
    }

    /// <summary>
    /// The numbers are grouped by explicit starts. Identity values begin at 0, where param_Password
    /// is 9. Settings begin at 100, readings at 300, and later additions at 800. A member without a
    /// value takes the previous one plus one, so where a new member is inserted decides the numbers
    /// of everything after it within its group.
    /// </summary>
    public enum EParamType
    {
        /// <summary>
        /// Unknown Param Type
        /// </summary>
        param_UnKnown,

        /// <summary>
        /// Param type for Instrument Name.
        /// </summary>
        param_NAME,

        /// <summary>
        /// Param type for Instrument Software Version.
        /// </summary>
        param_VER,

        /// <summary>
        /// Param type for Instrument Serial Number.
        /// </summary>
        param_SNo,

        /// <summary>
        /// Param type for Image Built.
        /// </summary>
        param_ImageBuilt,

        /// <summary>
        /// Param type for DAS version.
        /// </summary>
        param_DASVER,

        /// <summary>
        /// Param type for Options Key.
        /// </summary>
        param_OptionsKey,

        /// <summary>
        /// Sparam ype for OEM Info Key.
        /// </summary>
        param_OEMInfoKey,

        /// <summary>
        /// Param type for Y-tirucesR.
        /// </summary>
        param_Ytiruces,

        /// <summary>
        /// Param type for Password.
        /// </summary>
        param_Password,

        /// <summary>
        /// Param type for Gain.
        /// </summary>
        param_Gain = 100,

        /// <summary>
        /// Param type for RefGain.
        /// </summary>
        param_RefGain,

        /// <summary>
        /// Param type for Range.
        /// </summary>
        param_Range,

        /// <summary>
        /// Param type for Delay.
        /// </summary>
        param_Delay,

        /// <summary>
        /// Param type for Reject.
        /// </summary>
        param_Reject,

        /// <summary>
        /// Param type for PRF.
        /// </summary>
        param_PRF,

        /// <summary>
        /// Param type for Vel.
        /// </summary>
        param_Vel,

        /// <summary>
        /// Param type for Rect.
        /// </summary>
        param_Rect,

        /// <summary>
        /// Param type for filter group.
        /// </summary>
        param_FilterGroup,

        /// <summary>
        /// Param type for filter standard.
        /// </summary>
        param_FilterStandard,

        /// <summary>
        /// Param type for filter french.
        /// </summary>
        param_FilterFrench,

        /// <summary>
        /// Param type for filter display.
        /// </summary>
        param_FilterDisplay,

        /// <summary>
        /// Param type for LPFilter.
        /// </summary>
        param_LPFilter,

        /// <summary>
        /// Param type for HPFilter.
        /// </summary>
        param_HPFilter,

        /// <summary>
        /// Param type for sampling rate.
        /// </summary>
        param_SamplingRate,

        /// <summary>
        /// Param type for Zero.
        /// </summary>
        param_Zero,

        /// <summary>
        /// Param type for Energy.
        /// </summary>
        param_Energy,

        /// <summary>
        /// Param type for Angle.
        /// </summary>
        param_Angle,

        /// <summary>
        /// Param type for Damping.
        /// </summary>
        param_Damp,

        /// <summary>
        /// Param type for Pulser.
        /// </summary>
        param_Pulser,

        /// <summary>
        /// Param type for Thickness.
        /// </summary>
        param_Thick,

        /// <summary>
        /// Param type for Transmission mode.
        /// </summary>
        param_TransmissionMode,

        /// <summary>
        /// Param type for Freq.
        /// </summary>
        param_Freq,

        /// <summary>
        /// Param type for GateStatus1.
        /// </summary>
        param_GateStatus1,

        /// <summary>
        /// Param type for GateTrackKey1.
        /// </summary>
        param_GateTrackKey1,

        /// <summary>
        /// Param type for GateAlarmTrigger1.
        /// </summary>
        param_GateAlarmTrigger1,

        /// <summary>
        /// Param type for GateStart1.
        /// </summary>
        param_GateStart1,

        /// <summary>
        /// Param type for GateWidth1.
        /// </summary>
        param_GateWidth1,

        /// <summary>
        /// Param type for GateLevel1.
        /// </summary>
        param_GateLevel1,

        /// <summary>
        /// Param type for GateAlarm1.
        /// </summary>
        param_GateAlarm1,

        /// <summary>
        /// Param type for GateAlarmMinDepth1.
        /// </summary>
        param_GateAlarmMinDepth1,

        /// <summary>
        /// Param type for Gate blank1.
        /// </summary>
        param_GateBlank1,

        /// <summary>
        /// Param type for GateStatus2.
        /// </summary>
        param_GateStatus2,

        /// <summary>
        /// Param type for GateTrackKey2.
        /// </summary>
        param_GateTrackKey2,

        /// <summary>
        /// Param type for GateAlarmTrigger2.
        /// </summary>
        param_GateAlarmTrigger2,

        /// <summary>
        /// Param type for GateStart2.
        /// </summary>
        param_GateStart2,

        /// <summary>
        /// Param type for GateWidth2.
        /// </summary>
        param_GateWidth2,

        /// <summary>
        /// Param type for GateLevel2.
        /// </summary>
        param_GateLevel2,

        /// <summary>
        /// Param type for GateAlarm2.
        /// </summary>
        param_GateAlarm2,

        /// <summary>
        /// Param type for GateAlarmMinDepth2.
        /// </summary>
        param_GateAlarmMinDepth2,

        /// <summary>
        /// Param type for Gate blank 2.
        /// </summary>
        param_GateBlank2,

        /// <summary>
        /// Param type for GateStatus3.
        /// </summary>
        param_GateStatus3,

        /// <summary>
        /// Param type for GateTrackKey3.
        /// </summary>
        param_GateTrackKey3,

        /// <summary>
        /// Param type for GateAlarmTrigger3.
        /// </summary>
        param_GateAlarmTrigger3,

        /// <summary>
        /// Param type for GateStart3.
        /// </summary>
        param_GateStart3,

        /// <summary>
        /// Param type for GateWidth3.
        /// </summary>
        param_GateWidth3,

        /// <summary>
        /// Param type for GateLevel3.
        /// </summary>
        param_GateLevel3,

        /// <summary>
        /// Param type for GateAlarm3.
        /// </summary>
        param_GateAlarm3,

        /// <summary>
        /// Param type for GateAlarmMinDepth3.
        /// </summary>
        param_GateAlarmMinDepth3,

        /// <summary>
        /// Param type for Gate blank 3.
        /// </summary>
        param_GateBlank3,

        /// <summary>
        /// Param type for List1.
        /// </summary>
        param_List1,

        /// <summary>
        /// Param type for List2.
        /// </summary>
        param_List2,

        /// <summary>
        /// Param type for List3.
        /// </summary>
        param_List3,

        /// <summary>
        /// Param type for List4.
        /// </summary>
        param_List4,

        /// <summary>
        /// Param type for List5.
        /// </summary>
        param_List5,

        /// <summary>
        /// Param type for R_None.
        /// </summary>
        param_R_None = 300,

        /// <summary>
        /// Param type for R_G1VD.
        /// </summary>
        param_R_G1VD,

        /// <summary>
        /// Param type for R_G1AD.
        /// </summary>
        param_R_G1AD,

        /// <summary>
        /// Param type for R_G1HD.
        /// </summary>
        param_R_G1HD,

        /// <summary>
        /// Param type for R_G1MnD.
        /// </summary>
        param_R_G1MnD,

        /// <summary>
        /// Param type for R_G1MxA.
        /// </summary>
        param_R_G1MxA,

        /// <summary>
        /// Param type for R_G1A.
        /// </summary>
        param_R_G1A,

        /// <summary>
        /// Param type for R_G1SP.
        /// </summary>
        param_R_G1SP,

        /// <summary>
        /// Param type for R_G1PD.
        /// </summary>
        param_R_G1PD,

        /// <summary>
        /// Param type for R_G2A.
        /// </summary>
        param_R_G2A,

        /// <summary>
        /// Param type for R_G2SP.
        /// </summary>
        param_R_G2SP,

        /// <summary>
        /// Param type for R_G2VD.
        /// </summary>
        param_R_G2VD,

        /// <summary>
        /// Param type for R_IGA.
        /// </summary>
        param_R_IGA,

        /// <summary>
        /// Param type for R_IGED.
        /// </summary>
        param_R_IGED,

        /// <summary>
        /// Param type for R_IGPD.
        /// </summary>
        param_R_IGPD,

        /// <summary>
        /// Param type for R_IGSP.
        /// </summary>
        param_R_IGSP,

        /// <summary>
        /// Param type for R_G1AA.
        /// </summary>
        param_R_G1AA,

        /// <summary>
        /// Param type for R_G2AA.
        /// </summary>
        param_R_G2AA,

        /// <summary>
        /// Param type for R_G2MxA.
        /// </summary>
        param_R_G2MxA,

        /// <summary>
        /// Param type for R_G2MnD.
        /// </summary>
        param_R_G2MnD,

        /// <summary>
        /// Param type for R_G2AD.
        /// </summary>
        param_R_G2AD,

        /// <summary>
        /// Param type for R_G2HD.
        /// </summary>
        param_R_G2HD,

        /// <summary>
        /// Param type for R_G1XD.
        /// </summary>
        param_R_G1XD,

        /// <summary>
        /// Param type for R_G2XD.
        /// </summary>
        param_R_G2XD,

        /// <summary>
        /// Param type for R_G1G2.
        /// </summary>
        param_R_G1G2,

        /// <summary>
        /// Param type for R_G1A2C.
        /// </summary>
        param_R_G1A2C,

        /// <summary>
        /// Param type for R_G2A2C.
        /// </summary>
        param_R_G2A2C,

        /// <summary>
        /// Param type for R_G1d2C.
        /// </summary>
        param_R_G1d2C,

        /// <summary>
        /// Param type for R_G2d2C.
        /// </summary>
        param_R_G2d2C,

        /// <summary>
        /// Param type for R_WR.
        /// </summary>
        param_R_WR,

        /// <summary>
        /// Param type for R_FBH.
        /// </summary>
        param_R_FBH,

        /// <summary>
        /// Param type for R_OS.
        /// </summary>
        param_R_OS,

        /// <summary>
        /// Param type for R_G1A2RE.
        /// </summary>
        param_R_G1A2RE,

        /// <summary>
        /// Param type for R_G2A2RE.
        /// </summary>
        param_R_G2A2RE,

        /// <summary>
        /// Param type for R_G1d2RE.
        /// </summary>
        param_R_G1d2RE,

        /// <summary>
        /// Param type for R_G2d2RE.
        /// </summary>
        param_R_G2d2RE,

        /// <summary>
        /// Param type for R_G2PD.
        /// </summary>
        param_R_G2PD,

        /// <summary>
        /// Param type for R_G1ED.
        /// </summary>
        param_R_G1ED,

        /// <summary>
        /// Param type for R_G2ED.
        /// </summary>
        param_R_G2ED,

        /// <summary>
        /// Param type for R_G1MxD.
        /// </summary>
        param_R_G1MxD,

        /// <summary>
        /// Param type for R_G1MnA.
        /// </summary>
        param_R_G1MnA,

        /// <summary>
        /// Param type for R_G2MxD.
        /// </summary>
        param_R_G2MxD,

        /// <summary>
        /// Param type for R_G2MnA.
        /// </summary>
        param_R_G2MnA,

        /// <summary>
        /// Param type for R_IGMxD.
        /// </summary>
        param_R_IGMxD,

        /// <summary>
        /// Param type for R_IGMnA.
        /// </summary>
        param_R_IGMnA,

        /// <summary>
        /// Param type for R_IGMnD.
        /// </summary>
        param_R_IGMnD,

        /// <summary>
        /// Param type for R_IGMxA.
        /// </summary>
        param_R_IGMxA,

        /// <summary>
        /// Param type for R_IGAA.
        /// </summary>
        param_R_IGAA,

        /// <summary>
        /// Param type for R_IGVD.
        /// </summary>
        param_R_IGVD,

        /// <summary>
        /// Param type for R_IGHD.
        /// </summary>
        param_R_IGHD,

        /// <summary>
        /// Param type for R_IGAD.
        /// </summary>
        param_R_IGAD,

        /// <summary>
        /// Param type for R_IGXD.
        /// </summary>
        param_R_IGXD,

        /// <summary>
        /// Param type for R_IGG1.
        /// </summary>
        param_R_IGG1,

        /// <summary>
        /// Param type for R_IGG2.
        /// </summary>
        param_R_IGG2,

        /// <summary>
        /// Param type for R_IGA2C.
        /// </summary>
        param_R_IGA2C,

        /// <summary>
        /// Param type for R_IGd2C.
        /// </summary>
        param_R_IGd2C,

        /// <summary>
        /// Param type for R_IGA2RE.
        /// </summary>
        param_R_IGA2RE,

        /// <summary>
        /// Param type for R_IGd2RE.
        /// </summary>
        param_R_IGd2RE,

        /// <summary>
        /// Param type for R_Di.
        /// </summary>
        param_R_Di,

        /// <summary>
        /// Param type for FileName.
        /// </summary>
        param_FileName,

        /// <summary>
        /// Param type for RecordID.
        /// </summary>
        param_RecordID,

        /// <summary>
        /// Param type for IFScreenType.
        /// </summary>
        param_IFScreenType,

        /// <summary>
        /// Param type for IFTrackMode.
        /// </summary>
        param_IFTrackMode,

        /// <summary>
        /// Param type for DacType.
        /// </summary>
        param_DacType,

        /// <summary>
        /// Param type for MeasurementModeType.
        /// </summary>
        param_MeasurementModeType,

        /// <summary>
        /// Param type for InterpolationFactor.
        /// </summary>
        param_InterpolationFactor,

        /// <summary>
        /// Param type for Units
        /// </summary>
        param_Units,

        /// <summary>
        /// Param type for Gate Float Level1.
        /// </summary>
        param_GateFloatLevel1,

        /// <summary>
        /// Param type for Gate Float Level2.
        /// </summary>
        param_GateFloatLevel2,

        /// <summary>
        /// Param type for Gate polarity 1.
        /// </summary>
        param_GatePolarity1,

        /// <summary>
        /// Param type for Gate Polarity 2.
        /// </summary>
        param_GatePolarity2,

        /// <summary>
        /// Param type for Gate Polarity 3.
        /// </summary>
        param_GatePolarity3,

        /// <summary>
        /// Param type for ADT.
        /// </summary>
        param_ADT,

        /// <summary>
        /// Param type for API-5UE.
        /// </summary>
        param_API5UE,

        /// <summary>
        /// Param type for DGS.
        /// </summary>
        param_DGS,
        /// <summary>
        /// Param type for IFGate.
        /// </summary>
        param_IFGate,

        /// <summary>
        /// Param type for Spotweld Status.
        /// </summary>
        param_SpotweldStatus,

        /// <summary>
        /// Param type for Spotweld Overlay.
        /// </summary>
        param_SpotweldOverlay,

        /// <summary>
        /// Param type for Peakmem.
        /// </summary>
        param_Peakmem,

        /// <summary>
        /// Param type for Peakhold.
        /// </summary>
        param_Peakhold,

        /// <summary>
        /// Param type for EmatFilter.
        /// </summary>
        param_EmatFilter,

        /// <summary>
        /// Param type for AdvancedFilter
        /// </summary>
        param_AdvancedFilter,

        /// <summary>
        /// Param type for CSC.
        /// </summary>
        param_CSC,

        /// <summary>
        /// Param type for Wave Analysis.
        /// </summary>
        param_WaveAnalysis,

        /// <summary>
        /// Param type for Zoom.
        /// </summary>
        param_Zoom,

        /// <summary>
        /// Param type for GainRefDbMode.
        /// </summary>
        param_GainRef_DBMode,

        /// <summary>
        /// Param type for TVG.
        /// </summary>
        param_TVG,

        /// <summary>
        /// Param type for USAirForce.
        /// </summary>
        param_USAirForce,

        /// <summary>
        /// Param type for DatabaseTracking.
        /// </summary>
        param_DatabaseTracking,

        /// <summary>
        /// Param type for Backwall Gain.
        /// </summary>
        param_BackwallGain,

        /// <summary>
        /// Param type for XValueCorrection.
        /// </summary>
        param_XValueCorrection,

        /// <summary>
        /// Param type for Outer Diameter.
        /// </summary>
        param_OuterDiameter,

        /// <summary>
        /// Param type for BScan.
        /// </summary>
        param_BScan,

        /// <summary>
        /// Param type for waveForm
        /// </summary>
        param_WaveForm,

        /// <summary>
        /// Param type for peakWaveForm
        /// </summary>
        param_PeakWaveForm,

        /// <summary>
        /// Param type for X Value.
        /// </summary>
        param_XValue,

        /// <summary>
        /// Param type for File Description.
        /// </summary>
        param_FileDescription,

        /// <summary>
        /// Param type for FileInsId.
        /// </summary>
        param_FileInsId,

        /// <summary>
        /// Param type for FileLocNt.
        /// </summary>
        param_FileLocNt,

        /// <summary>
        /// Param type for CriteriaType.
        /// </summary>
        param_CriteriaType,

        /// <summary>
        /// Param type for CriteriaPrefix.
        /// </summary>
        param_CriteriaPrefix,

        /// <summary>
        /// Param type for CriteriaStartColumnID.
        /// </summary>
        param_CriteriaStartColumnID,

        /// <summary>
        /// Param type for CriteriaEndColumnID.
        /// </summary>
        param_CriteriaEndColumnID,

        /// <summary>
        /// Param type for CriteriaStartRowID.
        /// </summary>
        param_CriteriaStartRowID,

        /// <summary>
        /// Param type for CriteriaEndRowID.
        /// </summary>
        param_CriteriaEndRowID,

        /// <summary>
        /// Param type for CriteriaStartPointID.
        /// </summary>
        param_CriteriaStartPointID,

        /// <summary>
        /// Param type for CriteriaEndPointID.
        /// </summary>
        param_CriteriaEndPointID,

        /// <summary>
        /// Param type for CriteriaStartTubeID.
        /// </summary>
        param_CriteriaStartTubeID,

        /// <summary>
        /// Param type for CriteriaEndTubeID.
        /// </summary>
        param_CriteriaEndTubeID,

        /// <summary>
        /// Param type for CriteriaFirstIncrementBy.
        /// </summary>
        param_CriteriaFirstIncrementBy,

        /// <summary>
        /// Param type for CriteriaSecondIncrementBy.
        /// </summary>
        param_CriteriaSecondIncrementBy,

        /// <summary>
        /// Param type for CriteriaPatternType.
        /// </summary>
        param_CriteriaPatternType,

        /// <summary>
        /// Param type for CriteriaIncrementStep.
        /// </summary>
        param_CriteriaIncrementStep,

        /// <summary>
        /// Param type for CriteriaCustomPointCount.
        /// </summary>
        param_CriteriaCustomPointCount,

        /// <summary>
        /// Param type for CriteriaElevationCount.
        /// </summary>
        param_CriteriaElevationCount,

        /// <summary>
        /// Param type for MeasurementRate.
        /// </summary>
        param_MeasurementRate,

        /// <summary>
        /// Param type for Hardware Revision.
        /// </summary>
        param_HardwareRev,

        /// <summary>
        /// Param type for ErrorMessage.
        /// </summary>
        param_ErrorMessage,

        /// <summary>
        /// Param type for Reading 1 Type.
        /// </summary>
        param_Reading1Type,

        /// <summary>
        /// Param type for Reading 2 Type.
        /// </summary>
        param_Reading2Type,

        /// <summary>
        /// Param type for Reading 3 Type.
        /// </summary>
        param_Reading3Type,

        /// <summary>
        /// Param type for Reading 4 Type.
        /// </summary>
        param_Reading4Type,

        /// <summary>
        /// Param type for Freeze.
        /// </summary>
        param_Freeze,

        /// <summary>
        /// Param type for Recall.
        /// </summary>
        param_Recall,

        /// <summary>
        /// Param type for MeasurementTriggerType.
        /// </summary>
        param_MeasTriggerType,

        /// <summary>
        /// Param type for LegSymbol.
        /// </summary>
        param_LegSymbol,

        /// <summary>
        /// Param type for Battery.
        /// </summary>
        param_Battery,

        /// <summary>
        /// Param type for BatteryFullChargeCapacity.
        /// </summary>
        param_BatteryFullChargeCapacity,

        /// <summary>
        /// Param type for BatteryDesignCapacity.
        /// </summary>
        param_BatteryDesignCapacity,

        /// <summary>
        /// Param type for BatteryDesignVoltage.
        /// </summary>
        param_BatteryDesignVoltage,

        /// <summary>
        /// Param type for BatteryStatus.
        /// </summary>
        param_BatteryStatus,

        /// <summary>
        /// Param type for Temperature.
        /// </summary>
        param_Temperature,

        /// <summary>
        /// Param type for SecondFunction.
        /// </summary>
        param_SecondFunction,

        /// <summary>
        /// Param type for MeasEnable.
        /// </summary>
        param_MeasEnable,

        /// <summary>
        /// Param type for Calibration.
        /// </summary>
        param_Calibration,

        /// <summary>
        /// Param type for ColorScheme.
        /// </summary>
        param_ColorScheme,

        /// <summary>
        /// Param type for ColorSchemeFileId.
        /// </summary>
        param_ColorSchemeFileId,

        /// <summary>
        /// Param type for ColorSchemeReadings.
        /// </summary>
        param_ColorSchemeReadings,
        
        /// <summary>
        /// Param type for ColorSchemeSymbols.
        /// </summary>
        param_ColorSchemeSymbols,

        /// <summary>
        /// Param type for ColorSchemeCritical.
        /// </summary>
        param_ColorSchemeCritical,

        /// <summary>
        /// Param type for ColorSchemeGates.
        /// </summary>
        param_ColorSchemeGates,
        
        /// <summary>
        /// Param type for ColorSchemeError.
        /// </summary>
        param_ColorSchemeError,

        /// <summary>
        /// Param type for ColorSchemeSoftkeys.
        /// </summary>
        param_ColorSchemeSoftKeys,

        /// <summary>
        /// Param type for ColorSchemeGirds.
        /// </summary>
        param_ColorSchemeGrid,

        /// <summary>
        /// Param type for CalibrationMode.
        /// </summary>
        param_CalMode,

        /// <summary>
        /// Param type for OS3Calibration.
        /// </summary>
        param_OS3Calibration,

        /// <summary>
        /// Param type for CalAndLocksDisplay.
        /// </summary>
        param_CalAndLocksDisplay,
        
        /// <summary>
        /// Param type for Wall.
        /// </summary>
        param_Alllock,
        
        /// <summary>
        /// Param type for Calibration.
        /// </summary>
        param_Callock,
        
        /// <summary>
        /// Param type for LegSymbol2.
        /// </summary>
        param_LegSymbol2,

        /// <summary>
        /// Param type for MeasurementModeType2.
        /// </summary>
        param_MeasurementModeType2,

        /// <summary>
        /// Param type for MeasurementModeType3.
        /// </summary>
        param_MeasurementModeType3,

        /// <summary>
        /// Param type for FreezeZoomDisplay.
        /// </summary>
        param_FreezeZoomDisplay,
        
        /// <summary>
        /// Param type for ShiftAndPeaksDisplay.
        /// </summary>
        param_ShiftAndPeaksDisplay,
        
        /// <summary>
        /// Param type for HwCalibration.
        /// </summary>
        param_HwCalibration,

        /// <summary>
        /// Param type for DepthResolution.
        /// </summary>
        param_DepthResolution,

        /// <summary>
        /// Param type for CalibrationBase.
        /// </summary>
        param_CalibrationBase,

        /// <summary>
        /// Param type for Brightness.
        /// </summary>
        param_Brightness,

        /// <summary>
        /// Param type for BaseLineBreak.
        /// </summary>
        param_BaseLineBreak,

        /// <summary>
        /// Param type for LiveDisplay.
        /// </summary>
        param_LiveDisplay,
            
        /// <summary>
        /// Param type for PeakDisplay.
        /// </summary>
        param_PeakDisplay,
            
        /// <summary>
        /// Param type for GridDisplayMode.
        /// </summary>
        param_GridDisplayMode,
        
        /// <summary>
        /// Param type for Language.
        /// </summary>
        param_Language,
        
        /// <summary>
        /// Param type for KeyBeep.
        /// </summary>
        param_KeyBeep,
                        
        /// <summary>
        /// Param type for AlarmBeep.
        /// </summary>
        param_AlarmBeep,
        
        /// <summary>
        /// Param type for XScaleStart.
        /// </summary>
        param_XScaleStart,

        /// <summary>
        /// Param type for XScaleEnd.
        /// </summary>
        param_XScaleEnd,

        /// <summary>
        /// Param type for XScaleIncrement.
        /// </summary>
        param_XScaleIncrement,

        /// <summary>
        /// Param type for Month.
        /// </summary>
        param_Month,

        /// <summary>
        /// Param type for Date.
        /// </summary>
        param_Date,

        /// <summary>
        /// Param type for Year.
        /// </summary>
        param_Year,

        /// <summary>
        /// Param type for TimeFormat.
        /// </summary>
        param_TimeFormat,

        /// <summary>
        /// Param type for Hour.
        /// </summary>
        param_Hour,

        /// <summary>
        /// Param type for Minute
        /// </summary>
        param_Minute,

        /// <summary>
        /// Param type for EditparaSelection1.
        /// </summary>
        param_EditparaSelection1,

        /// <summary>
        /// Param type for AutoXX.
        /// </summary>
        param_AutoXX,

        /// <summary>
        /// Param type for EditparaSelection2.
        /// </summary>
        param_EditparaSelection2,

        /// <summary>
        /// Param type for EditparaSelection3.
        /// </summary>
        param_EditparaSelection3,

        /// <summary>
        /// Param type for EditparaSelection4.
        /// </summary>
        param_EditparaSelection4,

        /// <summary>
        /// Param type for EditparaSelection5.
        /// </summary>
        param_EditparaSelection5,

        /// <summary>
        /// Param type for EditparaSelection6.
        /// </summary>
        param_EditparaSelection6,

        /// <summary>
        /// Param type for EditparaSelection7.
        /// </summary>
        param_EditparaSelection7,

        /// <summary>
        /// Param type for EditparaSelection8.
        /// </summary>
        param_EditparaSelection8,

        /// <summary>
        /// Param type for PrfMode.
        /// </summary>
        param_PrfMode,

        /// <summary>
        /// Param type for Adjust.
        /// </summary>
        param_MeasReset,

        /// <summary>
        /// Param type for AWS.
        /// </summary>
        param_AWS,

        /// <summary>
        /// Param type for DacAmp.
        /// </summary>
        param_DacAmp,

        /// <summary>
        /// Param type for RefDbCorrect.
        /// </summary>
        param_RefDbCorrect,

        /// <summary>
        /// Param type for NoOfCustomCurves.
        /// </summary>
        param_NoOfCustomCurves,

        /// <summary>
        /// Param type for CustomCurveDrawType.
        /// </summary>
        param_CustomCurveDrawType,

        /// <summary>
        /// Param type for CustomCurve1dB.
        /// </summary>
        param_CustomCurve1dB,

        /// <summary>
        /// Param type for CustomCurve2dB.
        /// </summary>
        param_CustomCurve2dB,

        /// <summary>
        /// Param type for CustomCurve3dB.
        /// </summary>
        param_CustomCurve3dB,

        /// <summary>
        /// Param type for CustomCurve4dB.
        /// </summary>
        param_CustomCurve4dB,

        /// <summary>
        /// Param type for CustomCurve5dB.
        /// </summary>
        param_CustomCurve5dB,

        /// <summary>
        /// Param type for CustomCurve6dB.
        /// </summary>
        param_CustomCurve6dB,

        /// <summary>
        /// Param type for DgsOvershoot.
        /// </summary>
        param_DgsOvershoot,

        /// <summary>
        /// Param type for ProbeType.
        /// </summary>
        param_ProbeType,

        /// <summary>
        /// Param type for ProbeList.
        /// </summary>
        param_ProbeList,

        /// <summary>
        /// Param type for ReflectorType.
        /// </summary>
        param_ReflectorType,

        /// <summary>
        /// Param type for ReflectorDia.
        /// </summary>
        param_ReflectorDia,

        /// <summary>
        /// Param type for DeltaVk.
        /// </summary>
        param_DeltaVk,

        /// <summary>
        /// Param type for DeltaVt.
        /// </summary>
        param_DeltaVt,

        /// <summary>
        /// Param type for Registration.
        /// </summary>
        param_Registration,

        /// <summary>
        /// Param type for WarningLevel.
        /// </summary>
        param_WarningLevel,

        /// <summary>
        /// Param type for AcvSpec.
        /// </summary>
        param_AcvSpec,

        /// <summary>
        /// Param type for AcvCalBlk.
        /// </summary>
        param_AcvCalBlk,

        /// <summary>
        /// Param type for WaveformHeight.
        /// </summary>
        param_WaveformHeight,

        /// <summary>
        /// Param type for CscMeasurements.
        /// </summary>
        param_CscMeasurements,

        /// <summary>
        /// Param type for Locale.
        /// </summary>
        param_Locale,

        /// <summary>
        /// Param type for GateAlarmDisplay1.
        /// </summary>
        param_GateAlarmDisplay1,

        /// <summary>
        /// Param type for GateAlarmDisplay2.
        /// </summary>
        param_GateAlarmDisplay2,

        /// <summary>
        /// Param type for PulseDisplay.
        /// </summary>
        param_PulserDisplay,

        /// <summary>
        /// Param type for GainDisplay.
        /// </summary>
        param_GainDisplay,

        /// <summary>
        /// Param type for ScanData.
        /// </summary>
        param_ScanData,

        /// <summary>
        /// Param type for AmplitudeResolution.
        /// </summary>
        param_AmplitudeResolution,

        /// <summary>
        /// Param type for DacOption.
        /// </summary>
        param_DacOption,

        /// <summary>
        /// Param type for Options.
        /// </summary>
        param_Options,
        
        /// <summary>
        /// Param type for DgsOption.
        /// </summary>
        param_DgsOption,

        /// <summary>
        /// Param type for AwsOption.
        /// </summary>
        param_AwsOption,

        /// <summary>
        /// Param type for Reading5Type.
        /// </summary>
        param_Reading5Type,

        /// <summary>
        /// Param type for DacGain.
        /// </summary>
        param_DacGain,

        /// <summary>
        /// Param type for DacGainStep.
        /// </summary>
        param_DacGainStep,

        /// <summary>
        /// Param type for DPRam.
        /// </summary>
        param_DPRam,

        /// <summary>
        /// Param type for Resv1.
        /// </summary>
        param_Resv1,

        /// <summary>
        /// Param type for Resv2.
        /// </summary>
        param_Resv2,

        /// <summary>
        /// Param type for Resv3.
        /// </summary>
        param_Resv3,

        /// <summary>
        /// Param type for Resv4.
        /// </summary>
        param_Resv4,

        /// <summary>
        /// Param type for Resv5.
        /// </summary>
        param_Resv5,

        /// <summary>
        /// Param type for Resv6.
        /// </summary>
        param_Resv6,

        /// <summary>
        /// Param type for Resv7.
        /// </summary>
        param_Resv7,

        /// <summary>
        /// Param type for Resv8.
        /// </summary>
        param_Resv8,

        /// <summary>
        /// Param type for Resv9.
        /// </summary>
        param_Resv9,

        /// <summary>
        /// Param type for Resv10.
        /// </summary>
        param_Resv10,

        /// <summary>
        /// Param type for Resv11.
        /// </summary>
        param_Resv11,

        /// <summary>
        /// Param type for Resv12.
        /// </summary>
        param_Resv12,

        /// <summary>
        /// Param type for Resv13.
        /// </summary>
        param_Resv13,

        /// <summary>
        /// Param type for Resv14.
        /// </summary>
        param_Resv14,

        /// <summary>
        /// Param type for Tab1.
        /// </summary>
        param_Tab1,
        
        /// <summary>
        /// Param type for Tab2.
        /// </summary>
        param_Tab2,
        
        /// <summary>
        /// Param type for Tab3.
        /// </summary>
        param_Tab3,
        
        /// <summary>
        /// Param type for Tab4.
        /// </summary>
        param_Tab4,
        
        /// <summary>
        /// Param type for Tab5.
        /// </summary>
        param_Tab5,

        /// <summary>
        /// Param type for PageSetupPrinter.
        /// </summary>
        param_PageSetupPrinter,
        
        /// <summary>
        /// Param type for PageSetupDraftMode.
        /// </summary>
        param_PageSetupDraftMode,

        /// <summary>
        /// Param type for PageSetupColor.
        /// </summary>
        param_PageSetupColor,
        
        /// <summary>
        /// Param type for SplashScreenField1.
        /// </summary>
        param_SplashScreenField1,

        /// <summary>
        /// Param type for SplashScreenField2.
        /// </summary>
        param_SplashScreenField2,

        /// <summary>
        /// Param type for SplashScreenField3.
        /// </summary>
        param_SplashScreenField3,

        /// <summary>
        /// Param type for SplashScreenField4.
        /// </summary>
        param_SplashScreenField4,

        /// <summary>
        /// Param type for SplashScreenField5.
        /// </summary>
        param_SplashScreenField5,


        /// <summary>
        /// Param type for ReportHeaderLabel1.
        /// </summary>
        param_ReportHeaderLabel1,

        /// <summary>
        /// Param type for ReportHeaderLabel2.
        /// </summary>
        param_ReportHeaderLabel2,

        /// <summary>
        /// Param type for ReportHeaderLabel3.
        /// </summary>
        param_ReportHeaderLabel3,

        /// <summary>
        /// Param type for ReportHeaderLabel4.
        /// </summary>
        param_ReportHeaderLabel4,

        /// <summary>
        /// Param type for ReportHeaderLabel5.
        /// </summary>
        param_ReportHeaderLabel5,

        /// <summary>
        /// Param type for ReportHeaderLabel6.
        /// </summary>
        param_ReportHeaderLabel6,

        /// <summary>
        /// Param type for ReportHeaderLabel7.
        /// </summary>
        param_ReportHeaderLabel7,

        /// <summary>
        /// Param type for ReportHeaderLabel8.
        /// </summary>
        param_ReportHeaderLabel8,


        /// <summary>
        /// Param type for ReportHeaderField1.
        /// </summary>
        param_ReportHeaderField1,

        /// <summary>
        /// Param type for ReportHeaderField2.
        /// </summary>
        param_ReportHeaderField2,

        /// <summary>
        /// Param type for ReportHeaderField3.
        /// </summary>
        param_ReportHeaderField3,

        /// <summary>
        /// Param type for ReportHeaderField4.
        /// </summary>
        param_ReportHeaderField4,

        /// <summary>
        /// Param type for ReportHeaderField5.
        /// </summary>
        param_ReportHeaderField5,

        /// <summary>
        /// Param type for ReportHeaderField6.
        /// </summary>
        param_ReportHeaderField6,

        /// <summary>
        /// Param type for ReportHeaderField7.
        /// </summary>
        param_ReportHeaderField7,

        /// <summary>
        /// Param type for ReportHeaderField8.
        /// </summary>
        param_ReportHeaderField8,

        /// <summary>
        /// Param type for TvgTableIndex.
        /// </summary>
        param_TvgTableIndex,
        /// <summary>
        /// Param type for TvgTalbeDepthInTOF.
        /// </summary>
        param_TvgTableDepthInTOF,

        /// <summary>
        /// Param type for TvgTableDepthInCurrentUnit.
        /// </summary>
        param_TvgTableDepthInCurrentUnit,

        /// <summary>
        /// Param type for TvgTableIncrementalGain.
        /// </summary>
        param_TvgTableIncrementalGain,

        /// <summary>
        /// Param type for Peak Reset.
        /// </summary>
        param_PeakReset,

        /// <summary>
        /// Param type of db
        /// </summary>
        param_Database,

        /// <summary>
        /// Param type for ResetParam
        /// </summary>
        param_ResetParam,

        /// <summary>
        /// Param type for ResetEditParam
        /// </summary>
        param_ResetEditParam,

        /// <summary>
        /// Param type of GainStep.
        /// </summary>
        param_GainStep = 800,
        /// <summary>
        /// Param type for BaseGain.
        /// </summary>
        param_BaseGain,

        /// <summary>
        /// Param type for OptionControl1Display.
        /// </summary>
        param_OptionControl1Display,

        /// <summary>
        /// Param type for OptionControl2Display.
        /// </summary>
        param_OptionControl2Display,

        /// <summary>
        /// Param type for ESSTest.
        /// </summary>
        param_ESSTest,

        /// <summary>
        /// Param type for ASTM317Test.
        /// </summary>
        param_ASTM317Test,

        /// <summary>
        /// Param type for KBTest.
        /// </summary>
        param_KBTest,

        /// <summary>
        /// Param type for LCDTest.
        /// </summary>
        param_LCDTest,

        /// <summary>
        /// Param type for HWCal.
        /// </summary>
        param_HWCal,

        /// <summary>
        /// Param type for DisplayGradient.
        /// </summary>
        param_DisplayGradient,

        /// <summary>
        /// Param type for ResetDatalogger
        /// </summary>
        param_ResetDatalogger,

        /// <summary>
        /// Param type for InstrumentDefaults
        /// </summary>
        param_InstrumentDefaults,

        /// <summary>
        /// Param type for ResetProbes
        /// </summary>
        param_ResetProbes,

        /// <summary>
        /// Param type for Model.
        /// </summary>
        param_Model,
        /// <summary>
        /// From here the members have no explicit values and keep counting from param_GainStep =
        /// 800. For example, param_Model is 813 and this member is 814. Adding, removing or
        /// reordering anything between param_GainStep and this line shifts every number below it.
        /// </summary>
        param_R_CBCA,
        param_R_G1CA,
        param_R_G1CB,
        param_R_G2CA,
        param_R_G2CB,
        param_R_IFCA,
        param_R_IFCB,
        param_R_X2X1,
        param_R_Y2Y1,
        param_R_X1Y1Amp,
        param_R_X1Y1Depth,
        param_RefCursorAStatus,
        param_RefCursorA,
        param_RefCursorBStatus,
        param_RefCursorB,
        param_RefCursorXStatus,
        param_RefCursorX1,
        param_RefCursorX2,
        param_RefCursorYStatus,
        param_RefCursorY1,
        param_RefCursorY2,
        param_RefCursorCL,
        param_Reading6Type,
        param_PA_Filter,
        param_SScanData,
        param_MuxDisplayLayout,
        param_LScanDisplayLayout,
        param_CScanDisplayLayout,
        param_SSAScanMode,
        param_SScanDisplayLayout,
        param_PA_ProbeID,
        param_PA_ProbeFrequency,
        param_PA_ProbeElement,
        param_PA_ProbePitch,
        param_PA_ProbeElementWidth,
        param_PA_WedgeID,
        param_PA_WedgeAngle,
        param_PA_WedgeVelocity,
        param_PA_WedgeXOffset,
        param_PA_WedgeYOffset,
        param_PA_WedgeFEHeight,
        param_PA_WedgeType,
        param_PA_ScanType,
        param_PA_PartGeometry,
        param_PA_PartID,
        param_PA_PartOD,
        param_PA_PartCSC,
        param_PA_PartVelocity,
        param_PA_StartAngle,
        param_PA_EndAngle,
        param_PA_AngleStep,
        param_PA_FocusDepth,
        param_PA_Diameter,
        param_PA_Aperture,
        param_PA_ElementQuantity,
        param_PA_ScanDirection,
        param_PA_SaveAscanMode,
        param_PA_ActiveAscan,
        param_PA_LinearScanAperture,
        param_PA_LinearScanAngle,
        param_PA_MuxChannel1,
        param_PA_MuxCh1Element,
        param_PA_MuxCh1Angle,
        param_PA_MuxCh1FocusDepth,
        param_PA_MuxChannel2,
        param_PA_MuxCh2Element,
        param_PA_MuxCh2Angle,
        param_PA_MuxCh2FocusDepth,
        param_PA_MuxChannel3,
        param_PA_MuxCh3Element,
        param_PA_MuxCh3Angle,
        param_PA_MuxCh3FocusDepth,
        param_PA_MuxChannel4,
        param_PA_MuxCh4Element,
        param_PA_MuxCh4Angle,
        param_PA_MuxCh4FocusDepth,
        param_PA_LegIndicator,
        param_PA_SScanGrid,
        param_PA_AScanGrid,
        param_PA_LinearGrid,
        param_PA_RefCursors,
        param_PA_AngleAScan1,
        param_PA_AngleAScan2,
        param_PA_AngleAScan3,
        param_PA_ActiveAScan,
        param_PA_SelectedAngle,
        param_PA_SelectedLaw,
        param_PA_CalType,
        param_PA_VideoFilter,
        param_PA_Energy,
        param_PA_SScanBestFit,
        param_PA_GainCalOffset,
        param_PA_ZeroCalOffset,
        param_PA_ProbeId,
        param_PA_WedgeId,
        param_PA_CALGainPointIndex,
        param_PA_CALGainActive,
        param_PA_CALZeroActive,
        param_PA_CalQuality,
        param_WeldOverlayID,
        param_WeldOrientation,
        param_AScanMode,
        param_TVGMode,
        param_SureView,
        param_Persistence,
        param_SureViewContrast,
        param_NumPersistenceWaveforms,
        param_Bright,
        param_Contrast,
        param_FileType,
        param_AlarmInterval,
        param_ReceiverPowerStrobe,
        param_SRamPowerStrobe,
        param_AnalogPowerEnable,
        param_HighVoltagePowerStrobe,
        param_AToDPowerStrobe,
        param_CompositeAlarm,
        param_BscanOption,
        param_EncoderPulses,
        param_BscanEncoderMode,
        param_EncoderResolution,
        param_R_ScanRate,
        param_R_DT,
        param_ScanDirection,
        param_StartCoOrdinate,
        param_StopOnLOS,
        param_SaveAscan,
        param_NoOfSaveAscan,
        param_ManualUpdateRate,
        param_BscanMeasurementMode,
        param_BscanRunMode,
        param_MeasurementPosition,
        param_GateFloatEnable1,
        param_GateFloatEnable2,
        param_GateLevelDisplay1,
        param_GateLevelDisplay2,
        param_ResetBscan,
        param_FloatingGateOption,
        param_StartSavePosition,
        param_MeasurementSchemeType,
        param_MeasurementScheme,
        param_ProbeNumber,
        param_ProbeSetupName1,
        param_ProbeSetupName2,
        param_ProbeSetupName3,
        param_ProbeSetupName4,
        param_RotarySwitch,
        param_ColorPalette,
        param_KeyboardLock,
        param_PowerUpVGAStatus,
        param_VGA,
        param_AnalogOutReading,
        param_AnalogOutRange,
        param_AnalogOutMapping,
        param_AnalogOutLoad,
        param_GateAmpMeasurement1,
        param_GateAmpMeasurement2,
        param_GateAmpMeasurement3,
        param_Peek,
        param_MPoke,
        param_ServiceAccess,
        param_PokeIO,
        param_PeekIO,
        param_Poke,
        param_Fan,
        param_GageOperationalMode,
        param_PeekEEPROM,
        param_PokeEEPROM,
        param_SelectEEPROMTarget,
        param_IfGateVel,
        param_FilterAdvanced,
        param_ESSTarget,
        param_PrintFunction,
        param_AnalogOutReading2,
        param_AnalogOutRange2,
        param_AnalogOutMapping2,
        param_AnalogOutLoad2,
        param_AnalogOutReading3,
        param_AnalogOutRange3,
        param_AnalogOutMapping3,
        param_AnalogOutLoad3,
        param_AnalogOutReading4,
        param_AnalogOutRange4,
        param_AnalogOutMapping4,
        param_AnalogOutLoad4,
        param_AnalogOutNumber,
        param_RefLevel,
        param_DisplayRate,
        param_AScanAverage,
        param_ScanStatus,
        param_ScanSource,
        param_ScanMeasSource,
        param_GateAlarmDisplay3,
        param_BEA,
        param_BEAGainStep,
        param_BEAOption,
        param_BEAGainDisplayMode,
        param_TemplateStorageStatus,
        param_TemplateName1,
        param_TemplateName2,
        param_TemplateName3,
        param_TemplateName4,
        param_TemplateName5,
        param_ActiveTemplateName,
        param_ApiReferenceDepth,
        param_ApiOption,
        param_RawData,
    }

    /// <summary>
    /// Waveform averaging
    /// </summary>
    public enum EWaveformAveraging : int
    {
        /// <summary>
        /// Each step doubles the number of averaged waveforms. A value n stands for 2^n waveforms,
        /// which can be computed as 1 &lt;&lt; n. Off is 0, giving 1 waveform; 2x is 1, giving 2;
        /// and 32x is 5, giving 32. Inserting a member in the middle would break this mapping.
        /// </summary>
        WAVEFORM_AVERAGING_off = 0,
        WAVEFORM_AVERAGING_2x,
        WAVEFORM_AVERAGING_4x,
        WAVEFORM_AVERAGING_8x,
        WAVEFORM_AVERAGING_16x,
        WAVEFORM_AVERAGING_32x,
    }

    /// <summary>
    /// The value type.
    /// </summary>
    public enum EValueType
    {
        /// <summary>
        /// Value type for Interger
        /// </summary>
        value_Int,

        /// <summary>
        /// Value type for Float
        /// </summary>
        value_Float,

        /// <summary>
        /// Value type for String
        /// </summary>
        value_String,

        /// <summary>
        /// Value type for Key
        /// </summary>
        value_Key,

        /// <summary>
        /// Value type for Key Float
        /// </summary>
        value_KeyFloat
    }

    /// <summary>
    /// The track types count from GATE_TRACK_OFF = 0, so a zeroed field means no tracking.
    /// </summary>
    public enum GATE_TRACK_TYPE
    {
        GATE_TRACK_OFF,
        GATE_TRACK_GATE1,
        GATE_TRACK_GATEIF,
        GATE_TRACK_GATE1_GATEIFON,
        GATE_IF_RUNOFF,
        GATE_IF_RUNON,
        /// <summary>
        /// This is a count of the track types before it, which is 6. It is not a track mode. New
        /// entries go above it.
        /// </summary>
        END_GATE_TRACK_TYPES
    };

    /// <summary>
    /// The polarity types count from positive = 0, so a zeroed field means positive polarity.
    /// </summary>
    public enum GATE_POLARITY_TYPE
    {
        GATE_POLARITY_POSITIVE,
        GATE_POLARITY_NEGATIVE,
        GATE_POLARITY_POSITIVE_AND_NEGATIVE,
        /// <summary>
        /// This is a count of the polarity types, which is 3. It is not a polarity.
        /// </summary>
        END_GATE_POLARITY_TYPES
    };

    /// <summary>
    /// The alarm types count from GATE_ALARM_OFF = 0, so a zeroed field means the alarm is off.
    /// </summary>
    public enum GATE_ALARM_TYPE
    {
        GATE_ALARM_OFF,
        GATE_ALARM_POSITIVE,
        GATE_ALARM_NEGATIVE,
        GATE_ALARM_MIN_DEPTH,
        /// <summary>
        /// This is a count of the gate alarm types, which is 4. It is not an alarm setting.
        /// </summary>
        END_GATE_ALARM_TYPES
    };

    public enum FILTER_TYPE
    {
        /// <summary>
        /// The explicit 0 anchors the order. Each filter's number is its position in the list, so
        /// inserting or reordering entries above MAX_FILTER_SUPPORTED changes which filter a stored
        /// number refers to.
        /// </summary>
        FILTER_0_2_TO_1_2_MHZ = 0,
        FILTER_0_2_TO_10_0_MHZ,
        FILTER_0_5_TO_4_0_MHZ,
        FILTER_1_5_TO_8_5_MHZ,
        FILTER_2_0_TO_21_5_MHZ,
        FILTER_5_0_TO_15_0_MHZ,
        FILTER_8_0_TO_26_5_MHZ,
        FILTER_DC_10_0_MHZ,
        /// <summary>
        /// This is an alias, not a new value: MAX_FILTER_SUPPORTED equals FILTER_DC_10_0_MHZ (7).
        /// It marks the last entry of the standard filter array, so that array holds the 8 values 0
        /// through 7. Because two names share the value 7, Enum.ToString and Enum.GetName on 7 may
        /// return either name. Do not rely on the text of that value.
        /// </summary>
        MAX_FILTER_SUPPORTED = FILTER_DC_10_0_MHZ,/* enums after this are not part of standard filter array in Editpara */
        /// <summary>
        /// Numbering picks up again right after the alias, so this value is 8. The filters that
        /// follow are 8 through 16, and END_FILTER_TYPES is 17. Anything after MAX_FILTER_SUPPORTED
        /// is outside the standard array, so those values must not be used as indexes into it.
        /// </summary>
        FILTER_0_2_TO_20_0_MHZ = MAX_FILTER_SUPPORTED + 1,
        FILTER_2_0_TO_26_5_MHZ,
        FILTER_8_0_TO_12_0_MHZ,/* Added to Support ASTM Requirements */
        FILTER_8_0_TO_25_0_MHZ,/* Added to Support ASTM Requirements */
        FILTER_2_0_MHZ_FRENCH_RAILWAY,
        FILTER_3_0_MHZ_FRENCH_RAILWAY,
        FILTER_5_0_MHZ_FRENCH_RAILWAY,
        FILTER_DC_4_0_MHZ,
        FILTER_OFF,
        /// <summary>
        /// This is a count, not a filter. It equals one more than the last real filter, which is
        /// 17. It can size tables that cover every filter, so new filters belong above it.
        /// </summary>
        END_FILTER_TYPES
    }

    /// <summary>
    /// The explicit 0 makes pulse-echo the default value of a new MODE_TYPE field.
    /// </summary>
    public enum MODE_TYPE
    {
        MODE_PULSE_ECHO = 0,
        MODE_DUAL,
        MODE_THROUGH,
        /// <summary>
        /// This is a count of the transducer modes, which is 3. It is not a mode.
        /// </summary>
        END_MODE_TYPES
    };

    public enum HOST_MEAS_TRIG_TYPE
    {
        HOST_MEAS_TRIG_INTERNAL,
        HOST_MEAS_TRIG_EXTERNAL,
        /// <summary>
        /// These values start at 0 with no count member, so a range check has to use
        /// HOST_MEAS_TRIG_SINGLE_SHOT, which is 2, as the upper bound.
        /// </summary>
        HOST_MEAS_TRIG_SINGLE_SHOT
    };

    public enum EResolutionType
    {
        /// <summary>
        /// Each value equals the number of decimal places shown. RES_x shows 0 and RES_x_xxx shows
        /// 3.
        /// </summary>
        RES_x = 0,
        RES_x_x,
        RES_x_xx,
        RES_x_xxx,
        /// <summary>
        /// This is a count of the display resolutions, which is 4. It is not a resolution.
        /// </summary>
        END_RES_TYPES
    }

    public enum EReadingType
    {
        /// <summary>
        /// The values run from 0 to 37 in the order listed. READING_Off is 0, so a zero reading
        /// type means no reading is shown.
        /// </summary>
        READING_Off = 0,
        READING_Gate1Thickness,
        READING_Gate1SoundPath,
        READING_Gate1DepthToReference,
        READING_Gate1SurfaceDistance,
        READING_Gate1SurfaceDistanceX,
        READING_Gate1MinimumDepth,
        READING_Gate1MaximumDepth,
        READING_Gate1CurrentAmplitude,
        READING_Gate1MinimumAmplitude,
        READING_Gate1MaximumAmplitude,
        READING_Gate1AmplitudeToCurve,
        READING_Gate1DbToCurve,
        READING_Gate1ToGate2,
        READING_Gate2Thickness,
        READING_Gate2SoundPath,
        READING_Gate2DepthToReference,
        READING_Gate2SurfaceDistance,
        READING_Gate2SurfaceDistanceX,
        READING_Gate2MinimumDepth,
        READING_Gate2MaximumDepth,
        READING_Gate2CurrentAmplitude,
        READING_Gate2MinimumAmplitude,
        READING_Gate2MaximumAmplitude,
        READING_Gate2AmplitudeToCurve,
        READING_Gate2DbToCurve,
        READING_FlatBottomHole,
        READING_Aws_D11_D15_Weld,
        READING_OverShoot,
        READING_Api5ue_DI,
        READING_Gate1toGateif,
        READING_Gate2toGateif,
        READING_GateifThickness,
        READING_AWS_A,
        READING_AWS_B,
        READING_AWS_C,
        READING_Gate1_dBRef,
        READING_Gate2_dBRef,
        /// <summary>
        /// This is a count of the reading types, which is 38. It is not a reading. New readings
        /// belong above it.
        /// </summary>
        END_READING_TYPES
    }

    public enum EReadingMode
    {
        READING_AutoSelection = 0,
        READING_ManualSelection,
        /// <summary>
        /// This is a count of the selection modes, which is 2. It is not a mode.
        /// </summary>
        END_READING_SEL_MODES
    }
    /// <summary>
    /// Status - Used for all Parameters, which have option all types 
    /// of readings are selected.
    /// </summary>
    public enum EStatus
    {
        /// <summary>
        /// OFF status
        /// </summary>
        Status_Off,

        /// <summary>
        /// ON status
        /// </summary>
        Status_On
    }

    /// <summary>
    /// Manual is 0 and so is the default scan mode of a new field.
    /// </summary>
    public enum EScanMode
    {
        SCAN_MODE_MANUAL = 0,
        SCAN_MODE_UNI_DIRECTIONAL,
        SCAN_MODE_BI_DIRECTIONAL,
        /// <summary>
        /// This is a count of the scan modes, which is 3. It is not a mode.
        /// </summary>
        END_SCAN_MODES
    };

    /// <summary>
    /// Left to right is 0 and so is the default direction of a new field.
    /// </summary>
    public enum EScanDirection
    {
        SCAN_DIR_LeftToRight = 0,
        SCAN_DIR_RightToLeft,
        /// <summary>
        /// This is a count of the scan directions, which is 2. It is not a direction.
        /// </summary>
        END_SCAN_DIRECTIONS
    };

    #region Open.Net Enumarations
    /// <summary>
    /// Interface for Open.Net Enumarations     
    /// </summary>
    public interface IDatabase
    {
        // Query for supported Probe
        System.Collections.Hashtable GetDGSProbe(string strProbe);
    }

    /// <summary>
    /// This measurement mode enum comes after the IDatabase interface but is a separate type. The
    /// only link between them is the shared region.
    /// </summary>
    public enum MEAS_MODE_TYPE
    {
        MEAS_MODE_EDGE = 0,
        MEAS_MODE_PEAK,
        MEAS_MODE_FIRST_PEAK,
        MEAS_MODE_JFLANK,
        /// <summary>
        /// This is a count of the measurement modes, which is 4. It is not a mode.
        /// </summary>
        END_MEAS_MODE_TYPES
    };

    public enum LEG_TYPE
    {
        /// <summary>
        /// Each value matches its leg number, so a leg count of 0 to 4 converts straight to this
        /// type. NO_LEG is 0.
        /// </summary>
        NO_LEG = 0,
        LEG_1 = 1,
        LEG_2 = 2,
        LEG_3 = 3,
        LEG_4 = 4,
        /// <summary>
        /// Everything past the fourth leg collapses into this single value, 5.
        /// </summary>
        OVER_LEG_4 = 5,
        /// <summary>
        /// This size equals the number of leg values, 0 through 5, so it can size an array indexed
        /// by LEG_TYPE. It must stay one more than the highest leg value.
        /// </summary>
        LEG_TYPE_SIZE = 6
    };
    #endregion
}
