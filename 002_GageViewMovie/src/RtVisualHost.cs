/*
 * Renders frames of recorded waveform data into WPF drawing visuals hosted by one
 * FrameworkElement, reading every value from the shared Global.gageMovieFile.m_MovieFileInfo.
 * Setup loads layout sizes for the device type. CreateBasicDisplayBackGroundControl then picks the
 * device's brushes and pens and renders the ruler grid, DAC curves and DGS curves once into frozen
 * bitmaps. For each frame, DrawWaveformOutline or DrawWaveformFillin reopens the top visual,
 * pastes those bitmaps and draws the live trace, peak memory, gates, API markers, elapsed time and
 * flag over them. Colors come from getters keyed on device type and color scheme, and the curve
 * math shares reusable point buffers.
 */
#region

using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Drawing = System.Windows.Media.DrawingBrush;

#endregion

namespace GageViewMovie
{
    /// <summary>
    /// Hosts its own visuals: the four DrawingVisuals live in m_VisualChildren and reach WPF only
    /// through the two overrides at the end of the class.
    /// </summary>
    public class RtVisualHost : FrameworkElement
    {
        /// <summary>
        /// Setup values for the loaded movie. Setup assigns them from the movie file and
        /// CreateBasicDisplayBackGroundControl assigns them again. The grid, DAC, DGS, gate and
        /// peak memory code all read them, so they must be set before anything is drawn.
        /// </summary>
        public cSetupData m_setupdata;
        #region DRAW VARIABLES

        #region SCALES

        /// <summary>
        /// Lookup tables that turn a sample value into a scaled height, one table for the 100% Y
        /// axis and one for the 110% axis. Callers index them with values clamped to
        /// m_fYMaxPixelHeight, so indices up to 255 are used.
        /// </summary>
        private RtScaleData m_rtScaleData;

        #endregion

        #region VISUAL COLLECTION

        /// <summary>
        /// Children in drawing order, filled by the constructor and served by index through
        /// GetVisualChild.
        /// </summary>
        private VisualCollection m_VisualChildren;

        #endregion

        #region DRAWING VISUALS

        /// <summary>
        /// Top visual, reopened for every frame, so each frame's content replaces the previous
        /// frame's.
        /// </summary>
        public DrawingVisual m_DrawingVisual;
        /// <summary>
        /// Holds the ruler grid, which CreateRulerGrid also snapshots into
        /// m_BackgroundRenderBitmap.
        /// </summary>
        public DrawingVisual m_BackgroundDrawingVisual;

        /// <summary>
        /// Hold the DAC and DGS curves drawn by CreateDac and CreateDgs, each snapshotted into its
        /// own bitmap.
        /// </summary>
        public DrawingVisual m_DacDrawingVisual;
        public DrawingVisual m_DgsDrawingVisual;

        #endregion

        #region RENDER TO BMP TECH CONTROLS

        /// <summary>
        /// Frozen snapshots of the three background visuals. They are rebuilt only by
        /// CreateRulerGrid, CreateDac and CreateDgs, and are pasted into every frame by
        /// DisplayGrid, DisplayDac and DisplayDgs.
        /// </summary>
        private RenderTargetBitmap m_BackgroundRenderBitmap;
        private RenderTargetBitmap m_dacRenderBitmap;
        private RenderTargetBitmap m_dgsRenderBitmap;

        #endregion

        #region BRUSHES

        /// <summary>
        /// Pen created with no brush, so it strokes nothing. It is used wherever only a fill should
        /// show: API markers, peak memory and the background rectangle.
        /// </summary>
        private Pen m_GraphPen;

        /// <summary>
        /// Background fills: the first serves every scheme except Outdoor, and the second serves
        /// Outdoor (see GetBackgroundBrush).
        /// </summary>
        private SolidColorBrush m_backgroundBrush;
        private SolidColorBrush m_backgroundBrush2;

        /// <summary>
        /// Colors for the dashed grid pens; the second one serves the Outdoor scheme.
        /// </summary>
        private SolidColorBrush m_GridBrush;
        private SolidColorBrush m_GridBrush2;

        /// <summary>
        /// Red brush and 3-wide pen for the flag frame drawn by DisplayFlagRect.
        /// </summary>
        private SolidColorBrush m_FlagBrush;
        private Pen m_FlagPen;

        /// <summary>
        /// Active waveform brushes, aliased to the Epoch650_ or LT6_ set by
        /// CreateBasicDisplayBackGroundControl. The number suffix is the color-scheme slot that
        /// GetWaveFormBrush selects. They stay null until that method runs for one of the two
        /// device types.
        /// </summary>
        private SolidColorBrush m_waveformBrush;
        private SolidColorBrush m_waveformBrush2;
        private SolidColorBrush m_waveformBrush3;
        private SolidColorBrush m_waveformBrush4;

        /// <summary>
        /// Active peak memory fill, aliased the same way; both the outline and the fill-in paths
        /// use it.
        /// </summary>
        private SolidColorBrush m_peakMemBrush;


        /// <summary>
        /// Per-device source brushes, created and frozen in the constructor and never reassigned.
        /// The active fields above point at one of these sets.
        /// </summary>
        private SolidColorBrush m_Epoch650_waveformBrush;
        private SolidColorBrush m_Epoch650_waveformBrush2;
        private SolidColorBrush m_Epoch650_waveformBrush3;
        private SolidColorBrush m_Epoch650_waveformBrush4;
        private SolidColorBrush m_Epoch650_peakMemBrush;

        /// <summary>
        /// LT6_ source set, holding the same colors as the Epoch650_ set entry for entry.
        /// </summary>
        private SolidColorBrush m_LT6_waveformBrush;
        private SolidColorBrush m_LT6_waveformBrush2;
        private SolidColorBrush m_LT6_waveformBrush3;
        private SolidColorBrush m_LT6_waveformBrush4;
        private SolidColorBrush m_LT6_peakMemBrush;

        /// <summary>
        /// Active gate 1 brushes in scheme-slot order, read through GetGate1Brush.
        /// </summary>
        private SolidColorBrush m_gate1Brush;
        private SolidColorBrush m_gate1Brush2;
        private SolidColorBrush m_gate1Brush3;
        private SolidColorBrush m_gate1Brush4;

        private SolidColorBrush m_Epoch650_gate1Brush;
        private SolidColorBrush m_Epoch650_gate1Brush2;
        private SolidColorBrush m_Epoch650_gate1Brush3;
        private SolidColorBrush m_Epoch650_gate1Brush4;

        private SolidColorBrush m_LT6_gate1Brush;
        private SolidColorBrush m_LT6_gate1Brush2;
        private SolidColorBrush m_LT6_gate1Brush3;
        private SolidColorBrush m_LT6_gate1Brush4;

        /// <summary>
        /// Active gate 2 brushes in scheme-slot order, read through GetGate2Brush.
        /// </summary>
        private SolidColorBrush m_gate2Brush;
        private SolidColorBrush m_gate2Brush2;
        private SolidColorBrush m_gate2Brush3;
        private SolidColorBrush m_gate2Brush4;

        private SolidColorBrush m_Epoch650_gate2Brush;
        private SolidColorBrush m_Epoch650_gate2Brush2;
        private SolidColorBrush m_Epoch650_gate2Brush3;
        private SolidColorBrush m_Epoch650_gate2Brush4;

        private SolidColorBrush m_LT6_gate2Brush;
        private SolidColorBrush m_LT6_gate2Brush2;
        private SolidColorBrush m_LT6_gate2Brush3;
        private SolidColorBrush m_LT6_gate2Brush4;

        /// <summary>
        /// Active IF gate brushes in scheme-slot order, read through GetGateIfBrush.
        /// </summary>
        private SolidColorBrush m_gateIfBrush;
        private SolidColorBrush m_gateIfBrush2;
        private SolidColorBrush m_gateIfBrush3;
        private SolidColorBrush m_gateIfBrush4;

        private SolidColorBrush m_Epoch650_gateIfBrush;
        private SolidColorBrush m_Epoch650_gateIfBrush2;
        private SolidColorBrush m_Epoch650_gateIfBrush3;
        private SolidColorBrush m_Epoch650_gateIfBrush4;

        private SolidColorBrush m_LT6_gateIfBrush;
        private SolidColorBrush m_LT6_gateIfBrush2;
        private SolidColorBrush m_LT6_gateIfBrush3;
        private SolidColorBrush m_LT6_gateIfBrush4;

        /// <summary>
        /// Active API marker brushes in scheme-slot order, read through GetApiBrush.
        /// </summary>
        private SolidColorBrush m_apiBrush;
        private SolidColorBrush m_apiBrush2;
        private SolidColorBrush m_apiBrush3;
        private SolidColorBrush m_apiBrush4;

        private SolidColorBrush m_Epoch650_apiBrush;
        private SolidColorBrush m_Epoch650_apiBrush2;
        private SolidColorBrush m_Epoch650_apiBrush3;
        private SolidColorBrush m_Epoch650_apiBrush4;

        private SolidColorBrush m_LT6_apiBrush;
        private SolidColorBrush m_LT6_apiBrush2;
        private SolidColorBrush m_LT6_apiBrush3;
        private SolidColorBrush m_LT6_apiBrush4;

        /// <summary>
        /// Active trace pens, one per scheme slot, read through GetWaveFormPen and also used for
        /// the RF peak memory bars.
        /// </summary>
        private Pen m_WaveFormPen;
        private Pen m_WaveFormPen2;
        private Pen m_WaveFormPen3;
        private Pen m_WaveFormPen4;

        private Pen m_Epoch650_WaveFormPen;
        private Pen m_Epoch650_WaveFormPen2;
        private Pen m_Epoch650_WaveFormPen3;
        private Pen m_Epoch650_WaveFormPen4;

        private Pen m_LT6_WaveFormPen;
        private Pen m_LT6_WaveFormPen2;
        private Pen m_LT6_WaveFormPen3;
        private Pen m_LT6_WaveFormPen4;

        #endregion

        #region DAC AND DGS BRUSHES AND PENS

        /// <summary>
        /// Active DAC and DGS fills. DrawGeometry gets them alongside the pens, but the curves are
        /// built from line segments, so the pen is what shows.
        /// </summary>
        private SolidColorBrush m_DacBrush;
        private SolidColorBrush m_Epoch650_DacBrush;
        private SolidColorBrush m_LT6_DacBrush;

        private SolidColorBrush m_DgsBrush;
        private SolidColorBrush m_Epoch650_DgsBrush;
        private SolidColorBrush m_LT6_DgsBrush;

        /// <summary>
        /// Active DGS pen and the two DAC pens. DrawDac picks DacPen1 or DacPen2 from the width
        /// stored with each curve.
        /// </summary>
        private Pen m_DgsPen, m_LT6_DgsPen, m_Epoch650_DgsPen;

        private Pen m_DacPen1, m_LT6_DacPen1, m_Epoch650_DacPen1;
        private Pen m_DacPen2, m_LT6_DacPen2, m_Epoch650_DacPen2;

        /// <summary>
        /// Dashed white pens for the vertical DAC lines, shared by both device types; the first is
        /// 1 wide and the second 2 wide.
        /// </summary>
        private Pen m_DacPen1D;
        /// <summary>
        /// Dashed grid pens. GetGridPen picks the first for every scheme except Outdoor.
        /// </summary>
        private Pen m_GridPen1;
        private Pen m_GridPen2;
        private Pen m_DacPen2D;
        #endregion

        #region DRAW GATES AND API

        /// <summary>
        /// Active gate pens in scheme-slot order, assigned together with the gate brushes.
        /// </summary>
        private Pen m_gate1Pen;
        private Pen m_gate1Pen2;
        private Pen m_gate1Pen3;
        private Pen m_gate1Pen4;

        private Pen m_gate2Pen;
        private Pen m_gate2Pen2;
        private Pen m_gate2Pen3;
        private Pen m_gate2Pen4;

        private Pen m_gateIfPen;
        private Pen m_gateIfPen2;
        private Pen m_gateIfPen3;
        private Pen m_gateIfPen4;

        private Pen m_Epoch650_gate1Pen, m_Epoch650_gate1Pen2, m_Epoch650_gate1Pen3, m_Epoch650_gate1Pen4;
        private Pen m_Epoch650_gate2Pen, m_Epoch650_gate2Pen2, m_Epoch650_gate2Pen3, m_Epoch650_gate2Pen4;
        private Pen m_Epoch650_gateIfPen, m_Epoch650_gateIfPen2, m_Epoch650_gateIfPen3, m_Epoch650_gateIfPen4;

        private Pen m_LT6_gate1Pen, m_LT6_gate1Pen2, m_LT6_gate1Pen3, m_LT6_gate1Pen4;
        private Pen m_LT6_gate2Pen, m_LT6_gate2Pen2, m_LT6_gate2Pen3, m_LT6_gate2Pen4;
        private Pen m_LT6_gateIfPen, m_LT6_gateIfPen2, m_LT6_gateIfPen3, m_LT6_gateIfPen4;

        #endregion

        private MainWindow m_TopWindow;

        /// <summary>
        /// Scratch point buffers for one DAC or DGS curve at a time. CreateDacWavePoints and
        /// CreateDGSCurveLine reallocate them per curve, and the geometry built from them is stored
        /// before the next curve overwrites them.
        /// </summary>
        private float[] m_fXPosList;
        private float[] m_fMinPosList;
        private float[] m_fMaxPosList;

        /// <summary>
        /// Stored GeometryGroups for the DAC and DGS curves, filled only while m_iCurRec is 0.
        /// m_dacPenWidthList keeps a boxed width of 1 or 2 at the same index as each m_dacList
        /// entry.
        /// </summary>
        private ArrayList m_dgsList;
        private ArrayList m_dacList;
        private ArrayList m_dacPenWidthList;
        /// <summary>
        /// Upper clamp for sample values before they index the scale tables, which keeps every
        /// index at 255 or below.
        /// </summary>
        private float m_fYMaxPixelHeight = 255;
        /// <summary>
        /// Ruler values derived by SetBottomGridParam from the setup's delay, range, velocity,
        /// thickness and angle.
        /// </summary>
        private float m_fDisplayXStart;
        private float m_fDisplayXRange;
        private float m_fdisplayXIncrement;
        private float m_fdisplayxLegPct;
        private float m_fDelay;
        private float m_fVelocity;
        private float m_fRange;
        private float m_fThick;
        private float m_fAngle;


        /// <summary>
        /// Record number last passed to DrawWaveformOutline. While it is 0, the DAC and DGS
        /// builders clear and store fresh geometry.
        /// </summary>
        private int m_iCurRec;
        /// <summary>
        /// Frames left to show the flag frame. DisplayFlagRect reloads it to 60 and counts it down,
        /// and ResetFlag zeroes it.
        /// </summary>
        private int m_iFlagDuration;
        /// <summary>
        /// Layout in pixels, filled by Setup from Constants, with DEVICE_6LT values replacing the
        /// defaults. Every value is zero until Setup runs.
        /// </summary>
        private int m_iGridWidth;
        private int m_iGridHeight;
        private int m_iWaveFormBegX;
        private int m_iWaveFormEndX;
        private int m_iWaveFormEndY;
        private int m_iWaveFormBegY;
        private int m_iDacBegY;
        private int m_iRulerHeight;
        private int m_iScreenHeight;
        private int m_iRulerXDisplayBeg;
        private float m_fYScale;
        private int m_iTimeFrameOffSet;
        /// <summary>
        /// Right edge of the flag frame, set in Setup relative to the waveform end.
        /// </summary>
        private int m_iFlagEndX;

        #endregion

        #region INIT

        /// <summary>
        /// Builds the visual tree and every device-specific brush and pen up front. Each one is
        /// frozen right after it is configured, so it can no longer change and the same instances
        /// serve every frame. Layout fields stay zero until Setup runs.
        /// </summary>
        public RtVisualHost()
        {
            // Passing this makes the element the visual parent of each child added below.
            m_VisualChildren = new VisualCollection(this);
            m_DrawingVisual = new DrawingVisual();
            m_BackgroundDrawingVisual = new DrawingVisual();
            m_DacDrawingVisual = new DrawingVisual();
            m_DgsDrawingVisual = new DrawingVisual();

            // The background, DAC and DGS visuals keep whatever they were last rendered with; the
            // live frame visual, which draws their bitmaps itself, is added last so that it sits
            // above them in drawing order.
            m_VisualChildren.Add(m_BackgroundDrawingVisual);

            m_VisualChildren.Add(m_DacDrawingVisual);
            m_VisualChildren.Add(m_DgsDrawingVisual);
            m_VisualChildren.Add(m_DrawingVisual);

            m_rtScaleData = new RtScaleData();

            // Start empty; DrawDac and DrawDgs fill them when the backgrounds are built.
            m_dgsList = new ArrayList();
            m_dacList = new ArrayList();
            m_dacPenWidthList = new ArrayList();
            #region DEFINE BRUSHES

            // Every brush gets its color and is then frozen; a frozen brush throws if anything
            // later tries to change it.
            m_Epoch650_waveformBrush = new SolidColorBrush();
            m_Epoch650_waveformBrush.Color = Color.FromRgb(0, 255, 0);
            m_Epoch650_waveformBrush.Freeze();

            m_Epoch650_waveformBrush2 = new SolidColorBrush();
            m_Epoch650_waveformBrush2.Color = Colors.Black;
            m_Epoch650_waveformBrush2.Freeze();

            m_Epoch650_waveformBrush3 = new SolidColorBrush();
            m_Epoch650_waveformBrush3.Color = Color.FromRgb(255, 204, 51);
            m_Epoch650_waveformBrush3.Freeze();

            m_Epoch650_waveformBrush4 = new SolidColorBrush();
            m_Epoch650_waveformBrush4.Color = Colors.White;
            m_Epoch650_waveformBrush4.Freeze();

            // Peak memory fill, the same for both devices.
            m_Epoch650_peakMemBrush = new SolidColorBrush();
            m_Epoch650_peakMemBrush.Color = Color.FromRgb(173, 216, 230);
            m_Epoch650_peakMemBrush.Freeze();

            // The LT6_ waveform brushes repeat the Epoch650_ colors slot for slot.
            m_LT6_waveformBrush = new SolidColorBrush();
            m_LT6_waveformBrush.Color = Color.FromRgb(0, 255, 0);
            m_LT6_waveformBrush.Freeze();

            m_LT6_waveformBrush2 = new SolidColorBrush();
            m_LT6_waveformBrush2.Color = Colors.Black;
            m_LT6_waveformBrush2.Freeze();

            m_LT6_waveformBrush3 = new SolidColorBrush();
            m_LT6_waveformBrush3.Color = Color.FromRgb(255, 204, 51);
            m_LT6_waveformBrush3.Freeze();

            m_LT6_waveformBrush4 = new SolidColorBrush();
            m_LT6_waveformBrush4.Color = Colors.White;
            m_LT6_waveformBrush4.Freeze();

            m_LT6_peakMemBrush = new SolidColorBrush();
            m_LT6_peakMemBrush.Color = Color.FromRgb(173, 216, 230);
            m_LT6_peakMemBrush.Freeze();


            // DAC and DGS brushes share one color across both devices.
            m_Epoch650_DacBrush = new SolidColorBrush();
            m_Epoch650_DacBrush.Color = Color.FromRgb(0, 255, 255);
            m_Epoch650_DacBrush.Freeze();

            m_LT6_DacBrush = new SolidColorBrush();
            m_LT6_DacBrush.Color = Color.FromRgb(0, 255, 255);
            m_LT6_DacBrush.Freeze();

            m_Epoch650_DgsBrush = new SolidColorBrush();
            m_Epoch650_DgsBrush.Color = Color.FromRgb(0, 255, 255);
            m_Epoch650_DgsBrush.Freeze();

            m_LT6_DgsBrush = new SolidColorBrush();
            m_LT6_DgsBrush.Color = Color.FromRgb(0, 255, 255);
            m_LT6_DgsBrush.Freeze();


            // Gate, IF and API brushes follow the slot order Factory/Classic/Mobile, Outdoor,
            // ELDisplay, Mono. Slot 2 is black for every trace because the Outdoor background is
            // white.
            m_Epoch650_gate1Brush = new SolidColorBrush();
            m_Epoch650_gate1Brush.Color = Colors.Red;
            m_Epoch650_gate1Brush.Freeze();

            m_Epoch650_gate1Brush2 = new SolidColorBrush();
            m_Epoch650_gate1Brush2.Color = Colors.Black;
            m_Epoch650_gate1Brush2.Freeze();

            m_Epoch650_gate1Brush3 = new SolidColorBrush();
            m_Epoch650_gate1Brush3.Color = Color.FromRgb(255, 204, 51);
            m_Epoch650_gate1Brush3.Freeze();

            m_Epoch650_gate1Brush4 = new SolidColorBrush();
            m_Epoch650_gate1Brush4.Color = Colors.White;
            m_Epoch650_gate1Brush4.Freeze();

            m_LT6_gate1Brush = new SolidColorBrush();
            m_LT6_gate1Brush.Color = Colors.Red;
            m_LT6_gate1Brush.Freeze();

            m_LT6_gate1Brush2 = new SolidColorBrush();
            m_LT6_gate1Brush2.Color = Colors.Black;
            m_LT6_gate1Brush2.Freeze();

            m_LT6_gate1Brush3 = new SolidColorBrush();
            m_LT6_gate1Brush3.Color = Color.FromRgb(255, 204, 51);
            m_LT6_gate1Brush3.Freeze();

            m_LT6_gate1Brush4 = new SolidColorBrush();
            m_LT6_gate1Brush4.Color = Colors.White;
            m_LT6_gate1Brush4.Freeze();


            m_Epoch650_gate2Brush = new SolidColorBrush();
            m_Epoch650_gate2Brush.Color = Color.FromRgb(0, 255, 255);
            m_Epoch650_gate2Brush.Freeze();

            m_Epoch650_gate2Brush2 = new SolidColorBrush();
            m_Epoch650_gate2Brush2.Color = Colors.Black;
            m_Epoch650_gate2Brush2.Freeze();

            m_Epoch650_gate2Brush3 = new SolidColorBrush();
            m_Epoch650_gate2Brush3.Color = Color.FromRgb(255, 204, 51);
            m_Epoch650_gate2Brush3.Freeze();

            m_Epoch650_gate2Brush4 = new SolidColorBrush();
            m_Epoch650_gate2Brush4.Color = Colors.White;
            m_Epoch650_gate2Brush4.Freeze();

            m_LT6_gate2Brush = new SolidColorBrush();
            m_LT6_gate2Brush.Color = Color.FromRgb(0, 255, 255);
            m_LT6_gate2Brush.Freeze();

            m_LT6_gate2Brush2 = new SolidColorBrush();
            m_LT6_gate2Brush2.Color = Colors.Black;
            m_LT6_gate2Brush2.Freeze();

            m_LT6_gate2Brush3 = new SolidColorBrush();
            m_LT6_gate2Brush3.Color = Color.FromRgb(255, 204, 51);
            m_LT6_gate2Brush3.Freeze();

            m_LT6_gate2Brush4 = new SolidColorBrush();
            m_LT6_gate2Brush4.Color = Colors.White;
            m_LT6_gate2Brush4.Freeze();


            // For the IF gate, slots 1 and 3 carry the same color.
            m_Epoch650_gateIfBrush = new SolidColorBrush();
            m_Epoch650_gateIfBrush.Color = Color.FromRgb(255, 204, 28);
            m_Epoch650_gateIfBrush.Freeze();

            m_Epoch650_gateIfBrush2 = new SolidColorBrush();
            m_Epoch650_gateIfBrush2.Color = Colors.Black;
            m_Epoch650_gateIfBrush2.Freeze();

            m_Epoch650_gateIfBrush3 = new SolidColorBrush();
            m_Epoch650_gateIfBrush3.Color = Color.FromRgb(255, 204, 28);
            m_Epoch650_gateIfBrush3.Freeze();

            m_Epoch650_gateIfBrush4 = new SolidColorBrush();
            m_Epoch650_gateIfBrush4.Color = Colors.White;
            m_Epoch650_gateIfBrush4.Freeze();


            m_LT6_gateIfBrush = new SolidColorBrush();
            m_LT6_gateIfBrush.Color = Color.FromRgb(255, 204, 28);
            m_LT6_gateIfBrush.Freeze();

            m_LT6_gateIfBrush2 = new SolidColorBrush();
            m_LT6_gateIfBrush2.Color = Colors.Black;
            m_LT6_gateIfBrush2.Freeze();

            m_LT6_gateIfBrush3 = new SolidColorBrush();
            m_LT6_gateIfBrush3.Color = Color.FromRgb(255, 204, 28);
            m_LT6_gateIfBrush3.Freeze();

            m_LT6_gateIfBrush4 = new SolidColorBrush();
            m_LT6_gateIfBrush4.Color = Colors.White;
            m_LT6_gateIfBrush4.Freeze();


            m_Epoch650_apiBrush = new SolidColorBrush();
            m_Epoch650_apiBrush.Color = Color.FromRgb(221, 32, 84);
            m_Epoch650_apiBrush.Freeze();

            m_Epoch650_apiBrush2 = new SolidColorBrush();
            m_Epoch650_apiBrush2.Color = Colors.Black;
            m_Epoch650_apiBrush2.Freeze();

            m_Epoch650_apiBrush3 = new SolidColorBrush();
            m_Epoch650_apiBrush3.Color = Color.FromRgb(255, 204, 51);
            m_Epoch650_apiBrush3.Freeze();

            m_Epoch650_apiBrush4 = new SolidColorBrush();
            m_Epoch650_apiBrush4.Color = Colors.White;
            m_Epoch650_apiBrush4.Freeze();


            m_LT6_apiBrush = new SolidColorBrush();
            m_LT6_apiBrush.Color = Color.FromRgb(221, 32, 84);
            m_LT6_apiBrush.Freeze();

            m_LT6_apiBrush2 = new SolidColorBrush();
            m_LT6_apiBrush2.Color = Colors.Black;
            m_LT6_apiBrush2.Freeze();

            m_LT6_apiBrush3 = new SolidColorBrush();
            m_LT6_apiBrush3.Color = Color.FromRgb(255, 204, 51);
            m_LT6_apiBrush3.Freeze();

            m_LT6_apiBrush4 = new SolidColorBrush();
            m_LT6_apiBrush4.Color = Colors.White;
            m_LT6_apiBrush4.Freeze();

            // Black default background and white Outdoor background, shared by both devices.
            m_backgroundBrush = new SolidColorBrush();
            m_backgroundBrush.Color = Colors.Black;
            m_backgroundBrush.Freeze();

            m_backgroundBrush2 = new SolidColorBrush();
            m_backgroundBrush2.Color = Colors.White;
            m_backgroundBrush2.Freeze();

            // Dark grey grid for dark backgrounds, light grey for the white Outdoor background.
            m_GridBrush = new SolidColorBrush();
            m_GridBrush.Color = Color.FromRgb(70, 70, 70);
            m_GridBrush.Freeze();

            m_GridBrush2 = new SolidColorBrush();
            m_GridBrush2.Color = Color.FromRgb(202, 202, 202);
            m_GridBrush2.Freeze();


            m_FlagBrush = new SolidColorBrush();
            m_FlagBrush.Color = Colors.Red;
            m_FlagBrush.Freeze();

            // Three pixels wide, so the flag frame stands out from the 1-pixel gate and grid
            // lines.
            m_FlagPen = new Pen(m_FlagBrush, 3);
            m_FlagPen.Freeze();

            #endregion

            #region DEFINE PENS

            // Frozen with no brush set, which leaves it an invisible stroke.
            m_GraphPen = new Pen();
            m_GraphPen.Freeze();


            // Thin and thick DAC pens. DrawDac uses the thick one for the curve named by
            // m_iThickDacCurveIndex.
            m_Epoch650_DacPen1 = new Pen(m_Epoch650_DacBrush, 1.0);
            m_Epoch650_DacPen1.Freeze();
            m_Epoch650_DacPen2 = new Pen(m_Epoch650_DacBrush, 2.0);
            m_Epoch650_DacPen2.Freeze();

            m_LT6_DacPen1 = new Pen(m_LT6_DacBrush, 1.0);
            m_LT6_DacPen1.Freeze();
            m_LT6_DacPen2 = new Pen(m_LT6_DacBrush, 2.0);
            m_LT6_DacPen2.Freeze();

            // Dashed white pens, used only for the vertical DAC marker lines and independent of
            // device and scheme.
            m_DacPen1D = new Pen(Brushes.White, 1.0);
            m_DacPen1D.DashStyle = DashStyles.Dash;
            m_DacPen1D.Freeze();
            m_DacPen2D = new Pen(Brushes.White, 2.0);
            m_DacPen2D.DashStyle = DashStyles.Dash;
            m_DacPen2D.Freeze();

            // Dashed grid pens built on the two grid brushes, so the grid follows the Outdoor
            // switch.
            m_GridPen1 = new Pen(m_GridBrush, 1.0);
            m_GridPen1.DashStyle = DashStyles.Dash;
            m_GridPen1.Freeze();
            m_GridPen2 = new Pen(m_GridBrush2, 1.0);
            m_GridPen2.DashStyle = DashStyles.Dash;
            m_GridPen2.Freeze();


            // One DGS pen per device, all 1 pixel wide.
            m_Epoch650_DgsPen = new Pen(m_Epoch650_DgsBrush, 1.0);
            m_Epoch650_DgsPen.Freeze();
            m_LT6_DgsPen = new Pen(m_LT6_DgsBrush, 1.0);
            m_LT6_DgsPen.Freeze();

            // Trace pens, 1 pixel wide, one per scheme slot.
            m_Epoch650_WaveFormPen = new Pen(m_Epoch650_waveformBrush, 1.0);
            m_Epoch650_WaveFormPen.Freeze();
            m_Epoch650_WaveFormPen2 = new Pen(m_Epoch650_waveformBrush2, 1.0);
            m_Epoch650_WaveFormPen2.Freeze();
            m_Epoch650_WaveFormPen3 = new Pen(m_Epoch650_waveformBrush3, 1.0);
            m_Epoch650_WaveFormPen3.Freeze();
            m_Epoch650_WaveFormPen4 = new Pen(m_Epoch650_waveformBrush4, 1.0);
            m_Epoch650_WaveFormPen4.Freeze();

            m_LT6_WaveFormPen = new Pen(m_LT6_waveformBrush, 1.0);
            m_LT6_WaveFormPen.Freeze();
            m_LT6_WaveFormPen2 = new Pen(m_LT6_waveformBrush2, 1.0);
            m_LT6_WaveFormPen2.Freeze();
            m_LT6_WaveFormPen3 = new Pen(m_LT6_waveformBrush3, 1.0);
            m_LT6_WaveFormPen3.Freeze();
            m_LT6_WaveFormPen4 = new Pen(m_LT6_waveformBrush4, 1.0);
            m_LT6_WaveFormPen4.Freeze();


            // Gate pens share their color with the matching gate brush of the same slot.
            m_Epoch650_gate1Pen = new Pen(m_Epoch650_gate1Brush, 1.0);
            m_Epoch650_gate1Pen.Freeze();
            m_Epoch650_gate1Pen2 = new Pen(m_Epoch650_gate1Brush2, 1.0);
            m_Epoch650_gate1Pen2.Freeze();
            m_Epoch650_gate1Pen3 = new Pen(m_Epoch650_gate1Brush3, 1.0);
            m_Epoch650_gate1Pen3.Freeze();
            m_Epoch650_gate1Pen4 = new Pen(m_Epoch650_gate1Brush4, 1.0);
            m_Epoch650_gate1Pen4.Freeze();

            m_LT6_gate1Pen = new Pen(m_LT6_gate1Brush, 1.0);
            m_LT6_gate1Pen.Freeze();
            m_LT6_gate1Pen2 = new Pen(m_LT6_gate1Brush2, 1.0);
            m_LT6_gate1Pen2.Freeze();
            m_LT6_gate1Pen3 = new Pen(m_LT6_gate1Brush3, 1.0);
            m_LT6_gate1Pen3.Freeze();
            m_LT6_gate1Pen4 = new Pen(m_LT6_gate1Brush4, 1.0);
            m_LT6_gate1Pen4.Freeze();

            m_Epoch650_gate2Pen = new Pen(m_Epoch650_gate2Brush, 1.0);
            m_Epoch650_gate2Pen.Freeze();
            m_Epoch650_gate2Pen2 = new Pen(m_Epoch650_gate2Brush2, 1.0);
            m_Epoch650_gate2Pen2.Freeze();
            m_Epoch650_gate2Pen3 = new Pen(m_Epoch650_gate2Brush3, 1.0);
            m_Epoch650_gate2Pen3.Freeze();
            m_Epoch650_gate2Pen4 = new Pen(m_Epoch650_gate2Brush4, 1.0);
            m_Epoch650_gate2Pen4.Freeze();

            m_LT6_gate2Pen = new Pen(m_LT6_gate2Brush, 1.0);
            m_LT6_gate2Pen.Freeze();
            m_LT6_gate2Pen2 = new Pen(m_LT6_gate2Brush2, 1.0);
            m_LT6_gate2Pen2.Freeze();
            m_LT6_gate2Pen3 = new Pen(m_LT6_gate2Brush3, 1.0);
            m_LT6_gate2Pen3.Freeze();
            m_LT6_gate2Pen4 = new Pen(m_LT6_gate2Brush4, 1.0);
            m_LT6_gate2Pen4.Freeze();


            // IF gate pens in the same slot order as the IF gate brushes.
            m_Epoch650_gateIfPen = new Pen(m_Epoch650_gateIfBrush, 1.0);
            m_Epoch650_gateIfPen.Freeze();
            m_Epoch650_gateIfPen2 = new Pen(m_Epoch650_gateIfBrush2, 1.0);
            m_Epoch650_gateIfPen2.Freeze();
            m_Epoch650_gateIfPen3 = new Pen(m_Epoch650_gateIfBrush3, 1.0);
            m_Epoch650_gateIfPen3.Freeze();
            m_Epoch650_gateIfPen4 = new Pen(m_Epoch650_gateIfBrush4, 1.0);
            m_Epoch650_gateIfPen4.Freeze();

            m_LT6_gateIfPen = new Pen(m_LT6_gateIfBrush, 1.0);
            m_LT6_gateIfPen.Freeze();
            m_LT6_gateIfPen2 = new Pen(m_LT6_gateIfBrush2, 1.0);
            m_LT6_gateIfPen2.Freeze();
            m_LT6_gateIfPen3 = new Pen(m_LT6_gateIfBrush3, 1.0);
            m_LT6_gateIfPen3.Freeze();
            m_LT6_gateIfPen4 = new Pen(m_LT6_gateIfBrush4, 1.0);
            m_LT6_gateIfPen4.Freeze();

            #endregion
        }

        /// <summary>
        /// Must run before any background is built or any frame is drawn, because
        /// GetBackgroundRect, the grid and every curve read these layout fields. Defaults come from
        /// Constants. Only DEVICE_6LT replaces them, so any other device type keeps the defaults.
        /// </summary>
        public void Setup()
        {
            // The setup is read again here so that layout and drawing use the same movie's
            // settings.
            m_setupdata = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
            m_iGridWidth = Constants.GRID_WIDTH;
            m_iGridHeight = Constants.GRID_HEIGHT;
            m_iWaveFormEndY = Constants.WAVEFORM_END_Y;
            m_iWaveFormBegY = Constants.WAVEFORM_BEG_Y;
            m_iDacBegY = Constants.Dac_BEG_Y;
            m_iScreenHeight = Constants.SCREEN_HEIGHT;
            m_iRulerHeight = Constants.RULER_HEIGHT;
            m_iWaveFormBegX = Constants.WAVEFORM_BEG_X;
            m_iWaveFormEndX = Constants.WAVEFORM_END_X;
            m_iRulerXDisplayBeg = Constants.RULER_XDISPLAY_BEG;
            m_fYScale = Constants.YSCALE;
            m_iTimeFrameOffSet = Constants.TIMEFRAME_OFFSET;
            // By default the flag's right edge sits 2 pixels inside the waveform end.
            m_iFlagEndX = m_iWaveFormEndX - 2;

            // DEVICE_6LT replaces every layout value, including the DAC top and time-frame offset.
            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                m_iGridWidth = Constants.LT6_GRID_WIDTH;
                m_iGridHeight = Constants.LT6_GRID_HEIGHT;
                m_iWaveFormEndY = Constants.LT6_WAVEFORM_END_Y;
                m_iWaveFormBegY = Constants.LT6_WAVEFORM_BEG_Y;
                m_iScreenHeight = Constants.LT6_SCREEN_HEIGHT;
                m_iRulerHeight = Constants.LT6_RULER_HEIGHT;
                m_iWaveFormBegX = Constants.LT6_WAVEFORM_BEG_X;
                m_iWaveFormEndX = Constants.LT6_WAVEFORM_END_X;
                // On this device the right edge of the flag frame sits 52 pixels inside the
                // waveform end.
                m_iFlagEndX = m_iWaveFormEndX - 52; // 464
                m_iRulerXDisplayBeg = Constants.LT6_RULER_XDISPLAY_BEG;
                m_fYScale = Constants.LT6_YSCALE;
                m_iTimeFrameOffSet = Constants.LT6_TIMEFRAME_OFFSET;
                m_iDacBegY = Constants.LT6_Dac_BEG_Y;
            }
        }
        #endregion

        #region BUILDING BACKGROUNDS

        /// <summary>
        /// Must follow Setup. The ruler grid uses only device-independent brushes and pens, so it
        /// can be drawn first. The device switch must assign the active DAC and DGS brushes and
        /// pens before CreateDac and CreateDgs draw with them. For any other device type the active
        /// fields keep their previous values, which are null on the first call.
        /// </summary>
        public void CreateBasicDisplayBackGroundControl()
        {
            m_setupdata = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            // Renders the grid into m_BackgroundDrawingVisual and snapshots it into
            // m_BackgroundRenderBitmap.
            CreateRulerGrid(null);
            // Points every active brush and pen at the device's source set. Frame drawing then
            // reads only the active fields, through the color getters.
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    m_DacBrush = m_Epoch650_DacBrush;
                    m_DgsBrush = m_Epoch650_DgsBrush;
                    m_DacPen1 = m_Epoch650_DacPen1;
                    m_DacPen2 = m_Epoch650_DacPen2;
                    m_DgsPen = m_Epoch650_DgsPen;

                    m_waveformBrush = m_Epoch650_waveformBrush;
                    m_waveformBrush2 = m_Epoch650_waveformBrush2;
                    m_waveformBrush3 = m_Epoch650_waveformBrush3;
                    m_waveformBrush4 = m_Epoch650_waveformBrush4;
                    m_peakMemBrush = m_Epoch650_peakMemBrush;
                    m_WaveFormPen = m_Epoch650_WaveFormPen;
                    m_WaveFormPen2 = m_Epoch650_WaveFormPen2;
                    m_WaveFormPen3 = m_Epoch650_WaveFormPen3;
                    m_WaveFormPen4 = m_Epoch650_WaveFormPen4;

                    m_gate1Brush = m_Epoch650_gate1Brush;
                    m_gate1Brush2 = m_Epoch650_gate1Brush2;
                    m_gate1Brush3 = m_Epoch650_gate1Brush3;
                    m_gate1Brush4 = m_Epoch650_gate1Brush4;
                    m_gate2Brush = m_Epoch650_gate2Brush;
                    m_gate2Brush2 = m_Epoch650_gate2Brush2;
                    m_gate2Brush3 = m_Epoch650_gate2Brush3;
                    m_gate2Brush4 = m_Epoch650_gate2Brush4;
                    m_gateIfBrush = m_Epoch650_gateIfBrush;
                    m_gateIfBrush2 = m_Epoch650_gateIfBrush2;
                    m_gateIfBrush3 = m_Epoch650_gateIfBrush3;
                    m_gateIfBrush4 = m_Epoch650_gateIfBrush4;

                    m_apiBrush = m_Epoch650_apiBrush;
                    m_apiBrush2 = m_Epoch650_apiBrush2;
                    m_apiBrush3 = m_Epoch650_apiBrush3;
                    m_apiBrush4 = m_Epoch650_apiBrush4;

                    m_gate1Pen = m_Epoch650_gate1Pen;
                    m_gate1Pen2 = m_Epoch650_gate1Pen2;
                    m_gate1Pen3 = m_Epoch650_gate1Pen3;
                    m_gate1Pen4 = m_Epoch650_gate1Pen4;
                    m_gate2Pen = m_Epoch650_gate2Pen;
                    m_gate2Pen2 = m_Epoch650_gate2Pen2;
                    m_gate2Pen3 = m_Epoch650_gate2Pen3;
                    m_gate2Pen4 = m_Epoch650_gate2Pen4;
                    m_gateIfPen = m_Epoch650_gateIfPen;
                    m_gateIfPen2 = m_Epoch650_gateIfPen2;
                    m_gateIfPen3 = m_Epoch650_gateIfPen3;
                    m_gateIfPen4 = m_Epoch650_gateIfPen4;
                    break;
                case EDeviceType.DEVICE_6LT:
                    m_DacBrush = m_LT6_DacBrush;
                    m_DgsBrush = m_LT6_DgsBrush;
                    m_DacPen1 = m_LT6_DacPen1;
                    m_DacPen2 = m_LT6_DacPen2;
                    m_DgsPen = m_LT6_DgsPen;
                    m_waveformBrush = m_LT6_waveformBrush;
                    m_waveformBrush2 = m_LT6_waveformBrush2;
                    m_waveformBrush3 = m_LT6_waveformBrush3;
                    m_waveformBrush4 = m_LT6_waveformBrush4;
                    m_peakMemBrush = m_LT6_peakMemBrush;
                    m_WaveFormPen = m_LT6_WaveFormPen;
                    m_WaveFormPen2 = m_LT6_WaveFormPen2;
                    m_WaveFormPen3 = m_LT6_WaveFormPen3;
                    m_WaveFormPen4 = m_LT6_WaveFormPen4;

                    m_gate1Brush = m_LT6_gate1Brush;
                    m_gate1Brush2 = m_LT6_gate1Brush2;
                    m_gate1Brush3 = m_LT6_gate1Brush3;
                    m_gate1Brush4 = m_LT6_gate1Brush4;
                    m_gate2Brush = m_LT6_gate2Brush;
                    m_gate2Brush2 = m_LT6_gate2Brush2;
                    m_gate2Brush3 = m_LT6_gate2Brush3;
                    m_gate2Brush4 = m_LT6_gate2Brush4;
                    m_gateIfBrush = m_LT6_gateIfBrush;
                    m_gateIfBrush2 = m_LT6_gateIfBrush2;
                    m_gateIfBrush3 = m_LT6_gateIfBrush3;
                    m_gateIfBrush4 = m_LT6_gateIfBrush4;

                    m_apiBrush = m_LT6_apiBrush;
                    m_apiBrush2 = m_LT6_apiBrush2;
                    m_apiBrush3 = m_LT6_apiBrush3;
                    m_apiBrush4 = m_LT6_apiBrush4;

                    m_gate1Pen = m_LT6_gate1Pen;
                    m_gate1Pen2 = m_LT6_gate1Pen2;
                    m_gate1Pen3 = m_LT6_gate1Pen3;
                    m_gate1Pen4 = m_LT6_gate1Pen4;
                    m_gate2Pen = m_LT6_gate2Pen;
                    m_gate2Pen2 = m_LT6_gate2Pen2;
                    m_gate2Pen3 = m_LT6_gate2Pen3;
                    m_gate2Pen4 = m_LT6_gate2Pen4;
                    m_gateIfPen = m_LT6_gateIfPen;
                    m_gateIfPen2 = m_LT6_gateIfPen2;
                    m_gateIfPen3 = m_LT6_gateIfPen3;
                    m_gateIfPen4 = m_LT6_gateIfPen4;

                    break;
            }

            // Load the DAC and DGS curves
            if (m_setupdata.m_swFilledLive == SWITCH.ON)
            {
                // Both branches build the DAC snapshot and differ only in the flag passed down.
                CreateDac(true);
            }
            else
            {
                CreateDac(false);
            }

            // The DGS snapshot is built last and is skipped when the movie has no DGS data.
            CreateDgs();
        }

        public void SetTopWindow(MainWindow TopWindow)
        {
            m_TopWindow = TopWindow;
        }

        /// <summary>
        /// Joins consecutive points into a frozen polyline of separate LineGeometry segments. j
        /// runs from iStart to iEnd - 2 with k one ahead, so the last segment ends at point iEnd -
        /// 1. Each x is scaled by iXMulti and then shifted by iXOffset, and each y is moved up by
        /// iYAdj. Example: iStart 0 and iEnd 4 give segments 0-1, 1-2 and 2-3. With fewer than two
        /// points in range the group stays empty.
        /// </summary>
        private GeometryGroup DrawLineGeometry(float[] fXPos, float[] fYPos, int iStart, int iEnd, int iXOffset,
            float iXMulti, int iYAdj)
        {
            var geometryGroup = new GeometryGroup();
            int j;
            int k;
            for (j = iStart, k = j + 1; j < iEnd - 1; j++)
            {
                var lineGeom = new LineGeometry();

                lineGeom.StartPoint = new Point(fXPos[j]*iXMulti + iXOffset, fYPos[j] - iYAdj);
                lineGeom.EndPoint = new Point(fXPos[k]*iXMulti + iXOffset, fYPos[k] - iYAdj);
                geometryGroup.Children.Add(lineGeom);
                k++;
            }
            // Frozen so that the group cannot change after DrawDac or DrawDgs stores it.
            geometryGroup.Freeze();
            return geometryGroup;
        }

        /// <summary>
        /// Draws one vertical line per index j from iStart up to iEnd - 1, running from fY1Pos[j]
        /// to fY2Pos[j] at x fXPos[j] + iXOffset, so all three arrays need at least iEnd entries.
        /// All lines go into one frozen group and one DrawGeometry call. A min/max pair per sample
        /// produces the bar-style RF trace.
        /// </summary>
        private void DrawLineGeometry(DrawingContext Dc, SolidColorBrush drawBrush, Pen drawPen, float[] fXPos,
            float[] fY1Pos, float[] fY2Pos, int iStart, int iEnd, int iXOffset)
        {
            var geometryGroup = new GeometryGroup();

            for (int j = iStart; j < iEnd; j++)
            {
                var lineGeom = new LineGeometry();

                lineGeom.StartPoint = new Point(fXPos[j] + iXOffset, fY1Pos[j]);
                lineGeom.EndPoint = new Point(fXPos[j] + iXOffset, fY2Pos[j]);
                geometryGroup.Children.Add(lineGeom);
            }

            geometryGroup.Freeze();

            Dc.DrawGeometry(drawBrush, drawPen, geometryGroup);
        }

        #endregion

        #region PEAK MEM & PEAK HOLD

        /// <summary>
        /// Draws nothing unless peak hold or peak memory is on. For RF the peak lists become
        /// vertical bars like the live trace. Otherwise a filled path from CreatePeakMemFullCurve
        /// is drawn with the peak brush and the strokeless m_GraphPen.
        /// </summary>
        private void DrawPeakMemOutLine(DrawingContext Dc)
        {
            int iNumPts = 0;
            if (m_setupdata.m_swPeakHold == SWITCH.ON || m_setupdata.m_swPeakMemory == SWITCH.ON)
            {
                if (m_setupdata.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF) // RF
                {
                    // The bar count follows the peak x list, so the peak min and max lists must be
                    // at least as long.
                    iNumPts = Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemXPosList.Length;
                    DrawLineGeometry(Dc, m_peakMemBrush, m_WaveFormPen,
                        Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemXPosList,
                        Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMinPosList,
                        Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMaxPosList, 0, iNumPts, m_iWaveFormBegX);
                }
                else // Filled In
                {
                    var pathFigureCollection = new PathFigureCollection();
                    var pathGeometry = new PathGeometry();
                    pathGeometry.Figures = pathFigureCollection;
                    PathFigure path = CreatePeakMemFullCurve();
                    pathFigureCollection.Add(path);
                    Dc.DrawGeometry(m_peakMemBrush, m_GraphPen, pathGeometry);
                }
            }
        }

        #endregion

        #region GATES

        /// <summary>
        /// Turns a point list into one figure. It starts at point 0, adds a line to every point in
        /// turn (point 0 included), then adds a final line back to point 0. IsFilled defaults to
        /// true, so callers clear it for outline-only shapes. An empty array throws at arPoints[0],
        /// and the frame methods' catch reports it.
        /// </summary>
        private PathFigure CreateGate(Point[] arPoints)
        {
            var pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(arPoints[0].X, arPoints[0].Y);
            var pathSegments = new PathSegmentCollection();
            int iPoints = arPoints.Length;
            for (int i = 0; i < iPoints; i++)
            {
                var lPoint = new LineSegment();
                lPoint.Point = new Point(arPoints[i].X, arPoints[i].Y);
                pathSegments.Add(lPoint);
            }

            var lPoint2 = new LineSegment();
            lPoint2.Point = new Point(arPoints[0].X, arPoints[0].Y);
            pathSegments.Add(lPoint2);

            pathFigure.Segments = pathSegments;
            return pathFigure;
        }

        /// <summary>
        /// Collects every gate 1 figure that has points into one geometry and draws it with one
        /// brush and pen chosen for the color scheme. Unlike gates 2 and IF, the main gate 1
        /// figures keep IsFilled true and take the gate fill. Both triangles need
        /// m_bGate1DrawTriangle, and the negative triangle is also hidden while the corrosion gage
        /// switch is on.
        /// </summary>
        private void DrawGate1(DrawingContext Dc)
        {
            var path1Collection = new PathFigureCollection();
            var path1Geometry = new PathGeometry();
            path1Geometry.Figures = path1Collection;

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate1Points != null)
            {
                PathFigure path1 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate1Points);
                path1Collection.Add(path1);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints != null &&
                Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle)
            {
                PathFigure path1a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints);
                path1Collection.Add(path1a);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate1NegPoints != null)
            {
                PathFigure path2 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate1NegPoints);
                path1Collection.Add(path2);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints != null && Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle && m_setupdata.m_swCorrosionGage == SWITCH.OFF)
            {
                PathFigure path2a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints);
                path1Collection.Add(path2a);
            }

            // Freezing before the draw call stops any later change to the figures.
            path1Geometry.Freeze();
            Dc.DrawGeometry(GetGate1Brush(), GetGate1Pen(), path1Geometry);
        }


        /// <summary>
        /// Same assembly as DrawGate1, except that the main and negative gate figures are outlines
        /// only while the triangles stay filled. Here the corrosion gage switch hides the positive
        /// triangle, and the negative triangle depends only on the triangle flag.
        /// </summary>
        private void DrawGate2(DrawingContext Dc)
        {
            var path2Collection = new PathFigureCollection();
            var path2Geometry = new PathGeometry();
            path2Geometry.Figures = path2Collection;

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate2Points != null)
            {
                PathFigure path1 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate2Points);
                path1.IsFilled = false;
                path2Collection.Add(path1);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints != null &&
                Global.gageMovieFile.m_MovieFileInfo.m_bGate2DrawTriangle && m_setupdata.m_swCorrosionGage == SWITCH.OFF)
            {
                PathFigure path1a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints);
                path2Collection.Add(path1a);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate2NegPoints != null)
            {
                PathFigure path2 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate2NegPoints);
                path2.IsFilled = false;
                path2Collection.Add(path2);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints != null &&
                Global.gageMovieFile.m_MovieFileInfo.m_bGate2DrawTriangle)
            {
                PathFigure path2a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints);
                path2Collection.Add(path2a);
            }

            path2Geometry.Freeze();
            Dc.DrawGeometry(GetGate2Brush(), GetGate2Pen(), path2Geometry);
        }

        /// <summary>
        /// Mirrors DrawGate2 for the IF gate: outline-only gate figures, filled triangles, and the
        /// corrosion gage switch suppressing only the positive triangle.
        /// </summary>
        private void DrawGateIf(DrawingContext Dc)
        {
            var pathIFCollection = new PathFigureCollection();
            var pathIFGeometry = new PathGeometry();
            pathIFGeometry.Figures = pathIFCollection;

            if (Global.gageMovieFile.m_MovieFileInfo.m_gateIfPoints != null)
            {
                PathFigure pathIF1 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gateIfPoints);
                pathIF1.IsFilled = false;
                pathIFCollection.Add(pathIF1);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints != null &&
                Global.gageMovieFile.m_MovieFileInfo.m_bGateIfDrawTriangle && m_setupdata.m_swCorrosionGage == SWITCH.OFF)
            {
                PathFigure pathIF1a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints);
                pathIFCollection.Add(pathIF1a);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gateIfNegPoints != null)
            {
                PathFigure pathIF2 = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gateIfNegPoints);
                pathIF2.IsFilled = false;
                pathIFCollection.Add(pathIF2);
            }

            if (Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints != null &&
                Global.gageMovieFile.m_MovieFileInfo.m_bGateIfDrawTriangle)
            {
                PathFigure pathIF2a = CreateGate(Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints);
                pathIFCollection.Add(pathIF2a);
            }

            pathIFGeometry.Freeze();
            Dc.DrawGeometry(GetGateIfBrush(), GetGateIfPen(), pathIFGeometry);
        }

        #endregion

        #region FLAG

        /// <summary>
        /// Clears the countdown at once, so the flag frame is gone from the next frame unless the
        /// movie's flag is set again.
        /// </summary>
        public void ResetFlag()
        {
            m_iFlagDuration = 0;
        }

        /// <summary>
        /// Runs once per frame. A set flag reloads the counter to 60 and a clear flag counts it
        /// down. A single flagged frame therefore keeps the red frame on screen for that frame and
        /// the next 59.
        /// </summary>
        private void DisplayFlagRect(DrawingContext Dc)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_bFlag)
            {
                m_iFlagDuration = 60;
            }
            else if (m_iFlagDuration > 0)
            {
                m_iFlagDuration--;
            }

            if (m_iFlagDuration > 0)
            {
                // Draws the left edge, then the top and bottom across the grid width, all starting
                // 2 pixels right of the waveform start, and finally the right edge at m_iFlagEndX.
                Dc.DrawLine(m_FlagPen, new Point(m_iWaveFormBegX + 2, m_iWaveFormEndY),
                    new Point(m_iWaveFormBegX + 2, m_iWaveFormEndY - m_iGridHeight));
                Dc.DrawLine(m_FlagPen, new Point(m_iWaveFormBegX + 2, m_iWaveFormEndY - m_iGridHeight),
                    new Point(m_iWaveFormBegX + 2 + m_iGridWidth, m_iWaveFormEndY - m_iGridHeight));
                Dc.DrawLine(m_FlagPen, new Point(m_iWaveFormBegX + 2, m_iWaveFormEndY),
                    new Point(m_iWaveFormBegX + 2 + m_iGridWidth, m_iWaveFormEndY));
                Dc.DrawLine(m_FlagPen, new Point(m_iFlagEndX, m_iWaveFormEndY),
                    new Point(m_iFlagEndX, m_iWaveFormEndY - m_iGridHeight));
            }
        }

        #endregion

        #region BEA GATE WARNING

        /// <summary>
        /// Returns when the BEA switch is off or gate 2 has no points. Otherwise it draws two
        /// vertical gate 2 lines from the waveform bottom to 5 pixels below the grid top: one 2
        /// pixels left of point 0 and one 2 pixels right of point 4. Gate 2 therefore needs at
        /// least five points.
        /// </summary>
        private void DisplayG2Bea(DrawingContext Dc)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData.m_bd_swBEA == SWITCH.OFF)
            {
                return;
            }
            if (Global.gageMovieFile.m_MovieFileInfo.m_gate2Points == null)
            {
                return;
            }
            // The casts truncate the gate x positions to whole pixels.
            var pt0 = (int) Global.gageMovieFile.m_MovieFileInfo.m_gate2Points[0].X;
            var pt4 = (int) Global.gageMovieFile.m_MovieFileInfo.m_gate2Points[4].X;
            Dc.DrawLine(GetGate2Pen(), new Point(pt0 - 2, m_iWaveFormEndY),
                new Point(pt0 - 2, m_iWaveFormEndY - m_iGridHeight + 5));
            Dc.DrawLine(GetGate2Pen(), new Point(pt4 + 2, m_iWaveFormEndY),
                new Point(pt4 + 2, m_iWaveFormEndY - m_iGridHeight + 5));
        }

        #endregion

        #region API MARKERS

        /// <summary>
        /// Draws a 6 by 6 square centred on the point, only when the point is on. x is centred,
        /// scaled by the fixed factor and shifted 24 right; y is flipped from 310 so larger values
        /// sit higher. Example: point (100, 50) gives x 97, then about 114.75, and y 310 - 50 - 3 =
        /// 257. The strokeless pen leaves only the fill.
        /// </summary>
        private void CreateApiMarker(DrawingContext Dc, cApiPoint cApiPt)
        {
            if (!cApiPt.m_bOn)
            {
                return;
            }
            Rect markerRect;
            markerRect = new Rect();
            markerRect.Height = 6.0;
            markerRect.Width = 6.0;
            markerRect.X = cApiPt.m_pt.X - markerRect.Width*0.5;
            markerRect.X = markerRect.X*0.9356136918067932 + 24.0;

            markerRect.Y = 310 - cApiPt.m_pt.Y - markerRect.Height*0.5;
            Dc.DrawRectangle(GetApiBrush(), m_GraphPen, markerRect);
        }

        /// <summary>
        /// Identical to CreateApiMarker except that y is flipped from 340, which puts these markers
        /// 30 pixels lower for the same point value.
        /// </summary>
        private void CreateApiMarkerLevel40(DrawingContext Dc, cApiPoint cApiPt)
        {
            if (!cApiPt.m_bOn)
            {
                return;
            }
            Rect markerRect;
            markerRect = new Rect();
            markerRect.Height = 6.0;
            markerRect.Width = 6.0;
            markerRect.X = cApiPt.m_pt.X - markerRect.Width*0.5;
            markerRect.X = markerRect.X*0.9356136918067932 + 24.0;

            markerRect.Y = 340 - cApiPt.m_pt.Y - markerRect.Height*0.5;
            Dc.DrawRectangle(GetApiBrush(), m_GraphPen, markerRect);
        }

        /// <summary>
        /// Returns when there is no API data. The measured and reference amplitude maxima use the
        /// 310 baseline and the four T1/T2 points use the 340 baseline. Each marker is skipped on
        /// its own when it is off.
        /// </summary>
        private void DrawApiMarker(DrawingContext Dc)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi == null)
            {
                return;
            }
            CreateApiMarker(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_measAmax);
            CreateApiMarkerLevel40(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_measT1);
            CreateApiMarkerLevel40(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_measT2);
            CreateApiMarker(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_refAmax);
            CreateApiMarkerLevel40(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_refT1);
            CreateApiMarkerLevel40(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi.m_refT2);
        }
        #endregion

        #region WAVEFORM

        /// <summary>
        /// Draws the live trace as one vertical bar per sample between its min and max y, shifted
        /// by the waveform start x. The min and max lists must be at least as long as the x list.
        /// </summary>
        private void DrawAscanOutLine(DrawingContext Dc)
        {
            int iNumPts = Global.gageMovieFile.m_MovieFileInfo.m_fXPosList.Length;
            DrawLineGeometry(Dc, GetWaveFormBrush(), GetWaveFormPen(),
                Global.gageMovieFile.m_MovieFileInfo.m_fXPosList, Global.gageMovieFile.m_MovieFileInfo.m_fMinPosList,
                Global.gageMovieFile.m_MovieFileInfo.m_fMaxPosList, 0, iNumPts, m_iWaveFormBegX);
        }

        #endregion

        #region DAC

        /// <summary>
        /// Builds the curve polyline 10 pixels left of the waveform start and 25 pixels up, with x
        /// unscaled. The polyline and its pen width are stored only while m_iCurRec is 0, and
        /// DrawDac draws the stored groups afterward.
        /// </summary>
        private void CreateDacCurveGeometry(DrawingContext Dc, float[] fXPosList, float[] fMaxPosList, int iStart,
            int iEnd, int iPenWidth)
        {
            if (fXPosList == null)
            {
                return;
            }
            GeometryGroup geometryGroup = DrawLineGeometry(fXPosList, fMaxPosList, iStart, iEnd,
                m_iWaveFormBegX - 10, 1.0f, 25);
            if (m_iCurRec == 0) // Add Geometry to ArrayList
            {
                m_dacList.Add(geometryGroup);
                m_dacPenWidthList.Add(iPenWidth);
            }
        }
        
        /// <summary>
        /// Formats the frame time as minutes, seconds and tenths. TimeSpan.ToString gives hh:mm:ss
        /// plus a seven-digit fraction when there is one, so skipping the hours and keeping seven
        /// characters leaves mm:ss.f. Example: 83456 ms gives 00:01:23.4560000, then 01:23.4. From
        /// one hour on, only the minutes within the hour show.
        /// </summary>
        private String ConvertMovieTime()
        {
            TimeSpan time = TimeSpan.FromMilliseconds(Global.gageMovieFile.m_MovieFileInfo.m_iTimeFrame);
            String timeStr = time.ToString();

            String strTime = timeStr;
            if (timeStr.Length > 8)
            {
                // Keeps minutes, seconds, the dot and one fraction digit.
                strTime = timeStr.Substring(3, 7);
            }
            else
            {
                // A whole number of seconds has no fraction: minutes and seconds, then ".0".
                strTime = timeStr.Substring(3, 5) + ".0";
            }
            
            return strTime;
        }
        /// <summary>
        /// Draws the time in 14-point Arial Black at y 60, offset from the waveform start by the
        /// device's time-frame offset. In debug mode it also draws the record number in 18-point
        /// bold 30 pixels from the start. Both texts use the trace brush, so they follow the color
        /// scheme.
        /// </summary>
        private void DisplayTimeFrame(DrawingContext Dc, int iCurRec)
        {
            
            // A fixed en-us culture keeps the text layout the same whatever the machine's culture.
            var formattedText = new FormattedText(
                ConvertMovieTime(),
                new System.Globalization.CultureInfo("en-us"),
                FlowDirection.LeftToRight,
                new Typeface(new FontFamily("Arial Black"),
                    FontStyles.Normal,
                    FontWeights.Medium,
                    new FontStretch()),
                14,
                GetWaveFormBrush());
            Dc.DrawText(formattedText, new Point(m_iWaveFormBegX + m_iTimeFrameOffSet, 60));
            
            if (Global.bDebug)
            {
                var formattedText2 = new FormattedText(
                iCurRec.ToString(),
                new System.Globalization.CultureInfo("en-us"),
                FlowDirection.LeftToRight,
                new Typeface(new FontFamily("Arial Black"),
                    FontStyles.Normal,
                    FontWeights.Bold,
                    new FontStretch()),
                18,
                GetWaveFormBrush());
                Dc.DrawText(formattedText2, new Point(m_iWaveFormBegX + 30, 60));
            }
        }

        #endregion

        #region COLORS

        /// <summary>
        /// Only the Outdoor scheme changes the background. Every other listed scheme, and any
        /// unlisted one, gets the black brush. Both device branches are identical, and DEVICE_6LT
        /// shares the default branch.
        /// </summary>
        private SolidColorBrush GetBackgroundBrush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_backgroundBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_backgroundBrush2;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_backgroundBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_backgroundBrush2;
                    }
                    break;
            }
            return m_backgroundBrush;
        }

        /// <summary>
        /// Maps the color scheme to a slot of the active set: Factory, Classic and Mobile use slot
        /// 1, Outdoor slot 2, ELDisplay slot 3 and Mono slot 4. An unlisted scheme breaks out and
        /// gets slot 1. Before CreateBasicDisplayBackGroundControl runs, the returned field is
        /// still null.
        /// </summary>
        private SolidColorBrush GetWaveFormBrush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_waveformBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_waveformBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_waveformBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_waveformBrush4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_waveformBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_waveformBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_waveformBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_waveformBrush4;
                    }
                    break;
            }
            return m_waveformBrush;
        }

        /// <summary>
        /// Same scheme-to-slot mapping as GetWaveFormBrush, applied to the trace pens.
        /// </summary>
        private Pen GetWaveFormPen()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_WaveFormPen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_WaveFormPen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_WaveFormPen3;
                        case EColorScheme.COLOR_Mono:
                            return m_WaveFormPen4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_WaveFormPen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_WaveFormPen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_WaveFormPen3;
                        case EColorScheme.COLOR_Mono:
                            return m_WaveFormPen4;
                    }
                    break;
            }
            return m_WaveFormPen;
        }

        /// <summary>
        /// Same scheme-to-slot mapping for the gate 1 fill, paired with GetGate1Pen in DrawGate1.
        /// </summary>
        private SolidColorBrush GetGate1Brush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate1Brush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate1Brush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate1Brush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate1Brush4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate1Brush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate1Brush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate1Brush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate1Brush4;
                    }
                    break;
            }
            return m_gate1Brush;
        }

        /// <summary>
        /// Same mapping for the gate 2 fill.
        /// </summary>
        private SolidColorBrush GetGate2Brush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate2Brush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate2Brush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate2Brush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate2Brush4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate2Brush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate2Brush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate2Brush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate2Brush4;
                    }
                    break;
            }
            return m_gate2Brush;
        }

        /// <summary>
        /// Same mapping for the IF gate fill.
        /// </summary>
        private SolidColorBrush GetGateIfBrush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gateIfBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gateIfBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gateIfBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gateIfBrush4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gateIfBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gateIfBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gateIfBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_gateIfBrush4;
                    }
                    break;
            }
            return m_gateIfBrush;
        }

        /// <summary>
        /// Same mapping for the API marker fill; slot 2 is black so markers show on the white
        /// Outdoor background.
        /// </summary>
        private SolidColorBrush GetApiBrush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_apiBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_apiBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_apiBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_apiBrush4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_apiBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_apiBrush2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_apiBrush3;
                        case EColorScheme.COLOR_Mono:
                            return m_apiBrush4;
                    }
                    break;
            }
            return m_apiBrush;
        }

        /// <summary>
        /// Same two-way split as GetBackgroundBrush: the light grid for Outdoor and the dark grid
        /// for everything else.
        /// </summary>
        private SolidColorBrush GetGridBrush()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_GridBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_GridBrush2;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_GridBrush;
                        case EColorScheme.COLOR_Outdoor:
                            return m_GridBrush2;
                    }
                    break;
            }
            return m_GridBrush;
        }

        /// <summary>
        /// Dashed grid pen with the same two-way split; used for every ruler line in
        /// DisplayRulerGrid.
        /// </summary>
        private Pen GetGridPen()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_GridPen1;
                        case EColorScheme.COLOR_Outdoor:
                            return m_GridPen2;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_ELDisplay:
                        case EColorScheme.COLOR_Mono:
                        case EColorScheme.COLOR_Mobile:
                            return m_GridPen1;
                        case EColorScheme.COLOR_Outdoor:
                            return m_GridPen2;
                    }
                    break;
            }
            return m_GridPen1;
        }

        /// <summary>
        /// Gate 1 outline pen, chosen by the same slot mapping as its brush.
        /// </summary>
        private Pen GetGate1Pen()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate1Pen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate1Pen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate1Pen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate1Pen4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate1Pen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate1Pen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate1Pen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate1Pen4;
                    }
                    break;
            }
            return m_gate1Pen;
        }

        /// <summary>
        /// Gate 2 pen by the same mapping; DisplayG2Bea also draws its lines with it.
        /// </summary>
        private Pen GetGate2Pen()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate2Pen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate2Pen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate2Pen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate2Pen4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gate2Pen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gate2Pen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gate2Pen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gate2Pen4;
                    }
                    break;
            }
            return m_gate2Pen;
        }

        /// <summary>
        /// IF gate pen by the same mapping.
        /// </summary>
        private Pen GetGateIfPen()
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gateIfPen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gateIfPen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gateIfPen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gateIfPen4;
                    }
                    break;
                case EDeviceType.DEVICE_6LT:
                default:
                    switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                    {
                        case EColorScheme.COLOR_Factory:
                        case EColorScheme.COLOR_Classic:
                        case EColorScheme.COLOR_Mobile:
                            return m_gateIfPen;
                        case EColorScheme.COLOR_Outdoor:
                            return m_gateIfPen2;
                        case EColorScheme.COLOR_ELDisplay:
                            return m_gateIfPen3;
                        case EColorScheme.COLOR_Mono:
                            return m_gateIfPen4;
                    }
                    break;
            }
            return m_gateIfPen;
        }

        #endregion

        #region DGS

        /// <summary>
        /// Converts m_fDelay, set by SetBottomGridParam, into the requested unit. Inches multiply
        /// by half the velocity, and millimetres also divide by 1000. Microseconds and any other
        /// unit return the value unchanged. Example: delay 10 with velocity 0.2 gives 1.0 inch.
        /// </summary>
        internal float DisplayedDelay(EUnitType eUnits)
        {
            float delay = m_fDelay;
            switch (eUnits)
            {
                case EUnitType.UNIT_Inch:
                    delay *= m_fVelocity/2.0f;
                    break;
                case EUnitType.UNIT_Millimeter:
                    delay *= m_fVelocity/2.0f/1000.0f;
                    break;
                case EUnitType.UNIT_Microsecond:
                    break;
            }
            return delay;
        }

        /// <summary>
        /// Same conversion as DisplayedDelay, applied to the pre-zoom range.
        /// </summary>
        internal float DisplayedRange(EUnitType eUnits)
        {
            float range = m_fRange;
            switch (eUnits)
            {
                case EUnitType.UNIT_Inch:
                    range *= m_fVelocity/2.0f;
                    break;
                case EUnitType.UNIT_Millimeter:
                    range *= m_fVelocity/2.0f/1000.0F;
                    break;
                case EUnitType.UNIT_Microsecond:
                    break;
            }
            return range;
        }

        /// <summary>
        /// Copies delay, range, velocity, thickness and angle from the setup, then turns the times
        /// into distances by multiplying by half the velocity. Leg mode also stores a
        /// time-per-distance ratio, which reduces to 2 / velocity, and a leg step: the thickness
        /// over the cosine of the angle in degrees, or 97 when the thickness is 0. Example:
        /// thickness 1 at 60 degrees gives 2.
        /// </summary>
        private void SetBottomGridParam()
        {
            m_fDelay = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_fDelay_us;
            m_fRange = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_fPreZoomRange_us;
            m_fVelocity = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_fVelocity;
            var v2 = m_fVelocity/2.0f;
            m_fThick = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_fThick;
            m_fAngle = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_fAngle;
            switch (Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_eXAxisScaleType)
            {
                case EXAxisScaleType.X_AXIS_LegMode:
                    m_fDisplayXStart = m_fDelay*v2;
                    m_fDisplayXRange = m_fRange*v2;
                    m_fdisplayxLegPct = (m_fRange - m_fDelay)/(m_fDisplayXRange - m_fDisplayXStart);
                    if (m_fThick == 0.0f)
                    {
                        m_fdisplayXIncrement = 97f;
                    }
                    else
                    {
                        m_fdisplayXIncrement = m_fThick/(float) Math.Cos(m_fAngle*Math.PI/180.0d);
                    }
                    break;
                case EXAxisScaleType.X_AXIS_SoundPath:
                    m_fDisplayXStart = DisplayedDelay(EUnitType.UNIT_Inch);
                    m_fDisplayXRange = DisplayedRange(EUnitType.UNIT_Inch);
                    // Sound-path mode places a division at every fifth of the displayed range.
                    m_fdisplayXIncrement = m_fDisplayXRange/5.0f;
                    break;
                case EXAxisScaleType.X_AXIS_Standard:
                    m_fDisplayXStart = m_fDelay*v2;
                    m_fDisplayXRange = m_fRange*v2;
                    break;
                default:
                    m_fDisplayXStart = m_fDelay*v2;
                    m_fDisplayXRange = m_fRange*v2;
                    break;
            }
        }

        /// <summary>
        /// Pastes the snapshot made by CreateRulerGrid into the background rectangle; the grid is
        /// not redrawn each frame.
        /// </summary>
        private void DisplayGrid(DrawingContext Dc)
        {
            if (Dc != null)
            {
                Rect drawRect = GetBackgroundRect();
                Dc.DrawImage(m_BackgroundRenderBitmap, drawRect);
            }
        }

        /// <summary>
        /// Fills the background rectangle with the scheme's background and draws the ruler lines
        /// into m_BackgroundDrawingVisual. It then renders that visual into a 96-DPI bitmap sized
        /// to the rectangle, one pixel per unit, and freezes it.
        /// </summary>
        private void CreateRulerGrid(DrawingContext Dc)
        {
            using (DrawingContext RtDc = m_BackgroundDrawingVisual.RenderOpen())
            {
                Rect drawRect = GetBackgroundRect();
                RtDc.DrawRectangle(GetBackgroundBrush(), m_GraphPen, drawRect);
                DisplayRulerGrid(RtDc);
                // The content is committed when the context closes, so it closes before rendering.
                RtDc.Close();
                m_BackgroundRenderBitmap = new RenderTargetBitmap(
                    (int) drawRect.Width, (int) drawRect.Height, 96, 96,
                    PixelFormats.Pbgra32);
                // The frozen bitmap is immutable and is drawn unchanged by DisplayGrid in every
                // later frame.
                m_BackgroundRenderBitmap.Render(m_BackgroundDrawingVisual);
                m_BackgroundRenderBitmap.Freeze();
            }
        }

        /// <summary>
        /// Draws the vertical ruler lines for the X-axis mode, then the horizontal amplitude lines
        /// for the Y-axis mode, after refreshing the ruler values through SetBottomGridParam.
        /// Vertical lines run from y 28 to the waveform bottom. Horizontal lines run from the ruler
        /// start x to grid width plus 50.
        /// </summary>
        public void DisplayRulerGrid(DrawingContext Dc)
        {
            SetBottomGridParam();
            float fWidth = m_iGridWidth;
            float fXOffset = m_iRulerXDisplayBeg;
            var iNumWholevalues = 1;
            int iLines = 0;
            float fIncrement = 0;

            switch (m_setupdata.m_eXAxisScaleType)
            {
                case EXAxisScaleType.X_AXIS_SoundPath:
                    iLines = 6; //5 took sections 6 is more Gageview like
                    // Example: grid width 550 gives 550 / 1.1 / 5 = 100 pixels between lines.
                    fIncrement = iNumWholevalues*(fWidth/1.1f)/(iLines - 1);
                    break;
                case EXAxisScaleType.X_AXIS_Off:
                case EXAxisScaleType.X_AXIS_Standard:
                    iLines = 11; //10 tool sections 11 is more like GageView
                    // Example: grid width 550 gives 550 / 11 = 50 pixels between lines.
                    fIncrement = iNumWholevalues*fWidth/iLines;
                    break;
                // Leg mode places its lines from the movie's leg array, so no increment is
                // computed.
                case EXAxisScaleType.X_AXIS_LegMode:
                    break;
            }

            int iVStartYPos = 28;
            if (m_setupdata.m_eXAxisScaleType == EXAxisScaleType.X_AXIS_LegMode)
            {
                float fBeg;
                // Each pass starts from its own leg entry, and the position is moved left by a
                // device-specific amount that scales with the delay.
                for (int i = 0; i < Global.gageMovieFile.m_MovieFileInfo.m_iLegCount; i++)
                {
                    // The leg entry is taken relative to the ruler start.
                    fBeg = Global.gageMovieFile.m_MovieFileInfo.m_arLegArray[i] + fXOffset;
                    if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_EPOCH650)
                    {
                        // Example: a 10.3 delay gives tmpVal 1 and adjustedOffSet -14, so the line
                        // moves 27 - 14 = 13 pixels left.
                        var tmpVal = m_setupdata.m_fDelay_us/10.3f;
                        var adjustedOffSet = (int) (-14*tmpVal);
                        fBeg -= 27 + adjustedOffSet;
                    }
                    else
                    {
                        // Example: a 7.57 delay gives adjustedOffSet -10, so the line moves 68 -
                        // 10 = 58 pixels left.
                        var tmpVal = m_setupdata.m_fDelay_us/7.57f;
                        var adjustedOffSet = (int) (-10*tmpVal);
                        fBeg -= 68 + adjustedOffSet;
                    }
                    Dc.DrawLine(GetGridPen(), new Point(fBeg, iVStartYPos), new Point(fBeg, m_iWaveFormEndY));
                }
            }
            else
            {
                // Standard mode skips position 0, so 11 positions give 10 lines. Sound path also
                // skips position 0 and draws 5 lines. Off draws none.
                for (int i = 0; i < iLines; i++)
                {
                    float fBeg;
                    fBeg = i*fIncrement + fXOffset;

                    switch (m_setupdata.m_eXAxisScaleType)
                    {
                        case EXAxisScaleType.X_AXIS_Off:
                            continue;
                        case EXAxisScaleType.X_AXIS_LegMode:
                            continue;
                        case EXAxisScaleType.X_AXIS_Standard:
                            if (i == 0)
                            {
                                continue;
                            }
                            Dc.DrawLine(GetGridPen(), new Point(fBeg, iVStartYPos), new Point(fBeg, m_iWaveFormEndY));
                            continue;
                        case EXAxisScaleType.X_AXIS_SoundPath:
                            if (i != 0)
                            {
                                Dc.DrawLine(GetGridPen(), new Point(fBeg, iVStartYPos), new Point(fBeg, m_iWaveFormEndY));
                            }
                            break;
                        default:
                            continue;
                    }
                }
            }

            {
                // By default there are four lines at steps of 20% of the grid height. With the
                // 110% axis the step becomes 2/11 of the height: non-RF draws five lines, and RF
                // runs six passes with an extra baseline and a 15-pixel lift.
                var iHLines = 4;
                float fYInc = m_iGridHeight/10.0f*2;
                int iYOffset = 0;
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_110_Pct)
                {
                    if (m_setupdata.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
                    {
                        iHLines = 6; //This appears to be the 110% setting?
                        fYInc = m_iGridHeight/11.0f*2;
                        iYOffset = 15;
                    }
                    else
                    {
                        fYInc = m_iGridHeight/11.0f*2;
                        iHLines = 5;
                    }
                }
                // The first line sits one step above the base, so lines land at steps 1 through
                // iHLines, each also lifted 27 pixels. Example: grid height 200 and bottom 300
                // give a step of 40 and lines at y 233, 193, 153 and 113.
                float fStartY = fYInc;
                int yAxisOffSet = 27;

                var addTileHeightSoTopAndBottomOfRulerLinesAreVisible = 50;
                int startPos = m_iRulerXDisplayBeg;
                int endPos = m_iGridWidth + addTileHeightSoTopAndBottomOfRulerLinesAreVisible;
                for (int i = 0; i < iHLines; i++)
                {
                    var fBeg = 0;
                    if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_110_Pct && m_setupdata.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
                    {
                        // The first RF pass draws two lines: the base, lifted by both offsets, and
                        // one step above it. Later passes continue from step i + 1.
                        if (i == 0)
                        {
                            fBeg = m_iWaveFormEndY - yAxisOffSet - iYOffset;
                            Dc.DrawLine(GetGridPen(), new Point(startPos, fBeg), new Point(endPos, fBeg));
                            fBeg = m_iWaveFormEndY - (int) fStartY - yAxisOffSet - iYOffset;
                            Dc.DrawLine(GetGridPen(), new Point(startPos, fBeg), new Point(endPos, fBeg));
                        }
                        else
                        {
                            fBeg = m_iWaveFormEndY - (int)((fYInc*i) + fStartY) - yAxisOffSet - iYOffset;
                            Dc.DrawLine(GetGridPen(), new Point(startPos, fBeg), new Point(endPos, fBeg));
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            fBeg = m_iWaveFormEndY - (int) fStartY - yAxisOffSet - iYOffset;
                        }
                        else
                        {
                            fBeg = m_iWaveFormEndY - (int)((fYInc*i) + fStartY) - yAxisOffSet - iYOffset;
                        }
                        Dc.DrawLine(GetGridPen(), new Point(startPos, fBeg), new Point(endPos, fBeg));
                    }
                }
            }
        }

        /// <summary>
        /// Builds one dashed vertical line per DAC curve at the waveform start plus the curve's
        /// position scaled by grid width over waveform grid width. Each line spans from the height
        /// of value 255 to that of value 0 on the current Y-axis table, so all lines share one
        /// span. linePoints needs at least m_nCurves entries. A width of 1 picks the thin pen and
        /// any other value the thick one.
        /// </summary>
        private void DrawDacCurveLines(DrawingContext Dc, float[] linePoints, int iPenWidth)
        {
            var iRange = 255;
            var xMax = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            var yMax0 = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            var yMax255 = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            // The ratio is taken in floats, as the curves take it, so the lines stay on them.
            float fMultiplier = m_iGridWidth/(float) m_setupdata.m_iWaveformGridWidth;
            var fValue = 0f;
            var fWaveMax0 = 0f;
            var fXValue = 0f;
            for (var i = 0; i < Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves; i++)
            {
                // Example: grid width 500 over a 250-point waveform grid gives a multiplier of 2,
                // so position 40 lands 80 pixels right of the start.
                fXValue = m_iWaveFormBegX + fMultiplier*linePoints[i];
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    fValue = m_iWaveFormEndY - m_rtScaleData.scale_s0_100p_rectify[iRange]*m_fYScale;
                    fWaveMax0 = m_iWaveFormEndY - m_rtScaleData.scale_s0_100p_rectify[0]*m_fYScale;
                }
                else
                {
                    fValue = m_iWaveFormEndY - m_rtScaleData.scale_s0_110p_rectify[iRange]*m_fYScale;
                    fWaveMax0 = m_iWaveFormEndY - m_rtScaleData.scale_s0_110p_rectify[0]*m_fYScale;
                }
                xMax[i] = fXValue;
                yMax255[i] = fValue;
                yMax0[i] = fWaveMax0;
            }
            if (iPenWidth == 1)
            {
                DrawLineGeometry(Dc, m_DacBrush, m_DacPen1D, xMax, yMax255, yMax0, 0,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves, 0);
            }
            else
            {
                DrawLineGeometry(Dc, m_DacBrush, m_DacPen2D, xMax, yMax255, yMax0, 0,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves, 0);
            }
        }

        /// <summary>
        /// Draws dashed vertical lines at the non-zero start positions, from 24 pixels above the
        /// waveform top down to its bottom, and returns when every position is zero. Index 0 is
        /// skipped even when it is non-zero. The arrays are sized by m_nCurves but filled by
        /// linePoints index, so linePoints must not be longer than m_nCurves.
        /// </summary>
        private void DrawDac2080VertLines(DrawingContext Dc, float[] linePoints, int iPenWidth)
        {
            var count = 0;
            for (var i = 0; i < linePoints.Length; i++)
            {
                if (linePoints[i] != 0)
                {
                    count++;
                }
            }
            if (count == 0)
            {
                return;
            }
            var xMax = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            var yMax0 = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            var yMax255 = new float[Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves];
            float fMultiplier = m_iGridWidth/(float) m_setupdata.m_iWaveformGridWidth;
            for (var i = 0; i < linePoints.Length; i++)
            {
                if (linePoints[i] != 0 && i != 0)
                {
                    // x is the waveform start plus the scaled position, shifted by the same 10
                    // pixels left that CreateDacCurveGeometry uses, and truncated to a whole
                    // pixel.
                    xMax[i] = (uint) (m_iWaveFormBegX + fMultiplier*linePoints[i] - 10.0f);
                    yMax0[i] = m_iWaveFormBegY - 24;
                    yMax255[i] = m_iWaveFormEndY;
                }
            }
            if (iPenWidth == 1)
            {
                DrawLineGeometry(Dc, m_DacBrush, m_DacPen1D, xMax, yMax0, yMax255, 0,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves, 0);
            }
            else
            {
                DrawLineGeometry(Dc, m_DacBrush, m_DacPen2D, xMax, yMax0, yMax255, 0,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves, 0);
            }
        }

        /// <summary>
        /// Turns DAC sample values into screen x and y for indices iStart to iEnd - 1, then pads
        /// both ends. Each value is clamped to 255, looked up in the Y-axis table, scaled,
        /// increased by 1, enlarged by 3% and subtracted from the waveform bottom. Example: table
        /// value 100, scale 1 and bottom 300 give 101 × 1.03, truncated to 104, so y is 196.
        /// </summary>
        private void CalculateMaxDisplayPts(float[] fMax, ref int iStart, ref int iEnd, int npts, bool bFillIn)
        {
            var fMultiplier = m_iGridWidth/(float) m_setupdata.m_iWaveformGridWidth;
            uint yPlus110AdjustmentWaveForm = 0;

            int iMaxPoints = m_fMaxPosList.Length;
            for (var i = iStart; i < iEnd && i < iMaxPoints; i++)
            {
                if (fMax[i] > m_fYMaxPixelHeight)
                {
                    // The clamp writes back into the caller's array, which is the movie's own DAC
                    // curve data.
                    fMax[i] = (uint) m_fYMaxPixelHeight;
                }
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    var jimVal = (m_rtScaleData.scale_s0_100p_rectify[(int) fMax[i]]*m_fYScale + 1)*1.03;
                    m_fMaxPosList[i] = m_iWaveFormEndY -(int) jimVal;
                }
                else
                {
                    var jimVal = (m_rtScaleData.scale_s0_110p_rectify[(int) fMax[i]]*m_fYScale + 1)*1.03;
                    m_fMaxPosList[i] = (uint) (m_iWaveFormEndY - (int) jimVal - (int) yPlus110AdjustmentWaveForm);
                }
                // Screen y grows downward, so this stops the curve from rising above the DAC top.
                if (m_fMaxPosList[i] <= m_iDacBegY)
                {
                    m_fMaxPosList[i] = (uint) m_iDacBegY;
                }
                // x is the sample index times grid width over waveform grid width.
                m_fXPosList[i] = i*fMultiplier;
            }
            // For JIS with TVG off, points before iStart keep their own x and take the height of
            // the first in-range value, so the curve runs flat from the left edge. iStart is then
            // reset to 0, and through the ref parameter the stored geometry starts at index 0.
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_eDacType == DAC_TYPE.DAC_JIS &&
                Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_swTvg == SWITCH.OFF)
            {
                for (int i = 0; i < iStart; i++)
                {
                    m_fXPosList[i] = (i*fMultiplier);
                    if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                    {
                        m_fMaxPosList[i] = (float) (m_iWaveFormEndY -
                                                    (m_rtScaleData.scale_s0_100p_rectify[(int) fMax[iStart]]*m_fYScale + 1)*1.03);
                    }
                    else
                    {
                        m_fMaxPosList[i] = (float) (m_iWaveFormEndY -
                                                    (m_rtScaleData.scale_s0_110p_rectify[(int) fMax[iStart]]*m_fYScale + 1)*1.03);
                    }
                    if (m_fMaxPosList[i] <= m_iDacBegY)
                    {
                        m_fMaxPosList[i] = m_iDacBegY;
                    }
                }
                iStart = 0;
            }
            else
            {
                // Otherwise the points before iStart collapse onto iStart's x with its y times
                // 1.03, which is slightly lower on screen, and the geometry still starts at
                // iStart.
                for (var i = 0; i < iStart; i++)
                {
                    m_fXPosList[i] = m_fXPosList[iStart];
                    m_fMaxPosList[i] = (float) (m_fMaxPosList[iStart]*1.03);
                    if (m_fMaxPosList[i] <= m_iDacBegY)
                    {
                        m_fMaxPosList[i] = m_iDacBegY;
                    }
                }
            }
            // Points from iEnd onward copy point iEnd - 1 with y times 1.03 and are clamped at the
            // DAC top. They lie past the last point the curve geometry uses. With iEnd 0 only the
            // clamp runs.
            if (iEnd >= 0)
            {
                for (int i = iEnd; i < fMax.Length; i++)
                {
                    if (i < fMax.Length && iEnd > 0)
                    {
                        m_fXPosList[i] = m_fXPosList[iEnd - 1];
                        m_fMaxPosList[i] = (float) (m_fMaxPosList[iEnd - 1]*1.03);
                    }
                    if (m_fMaxPosList[i] < m_iDacBegY)
                    {
                        m_fMaxPosList[i] = m_iDacBegY;
                    }
                }
            }
        }

        /// <summary>
        /// Minimum-side counterpart for indices iStart to iEnd - 1. It clamps each value to 255,
        /// looks it up in the Y-axis table, scales it, subtracts it from the bottom and then adds 1
        /// pixel, with no 3% factor and no DAC-top clamp. The loop bound comes from the max list's
        /// length, and the clamp writes back into the caller's array.
        /// </summary>
        internal void CalculateMinDisplayPts(float[] fMin, int iStart, int iEnd, int iLeft, int npts)
        {
            // The ratio is taken in floats, as for the curves; each product is truncated.
            var fMultiplier = m_iGridWidth/(float) m_setupdata.m_iWaveformGridWidth;
            int iMaxPoints = m_fMaxPosList.Length;
            for (var i = iStart; i < iEnd && i < iMaxPoints; i++)
            {
                if (fMin[i] > m_fYMaxPixelHeight)
                {
                    fMin[i] = (uint) m_fYMaxPixelHeight;
                }
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    m_fMinPosList[i] = m_iWaveFormEndY - m_rtScaleData.scale_s0_100p_rectify[(int) fMin[i]]*
                                       m_fYScale + 1;
                }
                else
                {
                    m_fMinPosList[i] = m_iWaveFormEndY - m_rtScaleData.scale_s0_110p_rectify[(int) fMin[i]]*
                                       m_fYScale + 1;
                }
                // The uint cast truncates each x to a whole pixel.
                m_fXPosList[i] = (uint) (i*fMultiplier);
            }
        }

 
        /// <summary>
        /// Sizes both point buffers to the sample count, fills them and builds the curve geometry.
        /// iStart and iEnd go by ref so that the JIS reset in CalculateMaxDisplayPts reaches the
        /// geometry step. Any exception is reported through Global.DisplayError and the method
        /// returns false, so one failing curve does not stop DrawDac from building the rest.
        /// </summary>
        internal bool CreateDacWavePoints(DrawingContext Dc, float[] fMax, int iStart, int iEnd, int iPenWidth,
            bool bFillIn)
        {
            var errCode = true;
            try
            {
                int iTotalPts = fMax.Length;
                m_fXPosList = new float[iTotalPts];
                m_fMaxPosList = new float[iTotalPts];
                CalculateMaxDisplayPts(fMax, ref iStart, ref iEnd, iTotalPts, bFillIn);
                CreateDacCurveGeometry(Dc, m_fXPosList, m_fMaxPosList, iStart, iEnd, iPenWidth);
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
                errCode = false;
            }
            return errCode;
        }

        /// <summary>
        /// Shared bounds for all three background bitmaps. Width is the grid width plus 130, x is
        /// the ruler start and y is 27. Height is the screen height minus the ruler height and
        /// waveform top, plus 29, with 25 more on DEVICE_EPOCH650. Example: screen 400, ruler 40
        /// and top 50 give 339, or 364.
        /// </summary>
        private Rect GetBackgroundRect()
        {
            var drawRect = new Rect();

            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_EPOCH650)
            {
                drawRect.Height = m_iScreenHeight - m_iRulerHeight - m_iWaveFormBegY + 28 + 1 + 25;
            }
            else
            {
                drawRect.Height = m_iScreenHeight - m_iRulerHeight - m_iWaveFormBegY + 28 + 1;
            }

            drawRect.Width = m_iGridWidth + 130;
            drawRect.X = m_iRulerXDisplayBeg;
            drawRect.Y = 27;

            return drawRect;
        }

        /// <summary>
        /// Pastes the DGS snapshot only when the movie has DGS data; CreateDgs makes the snapshot
        /// and it is not rebuilt each frame.
        /// </summary>
        private void DisplayDgs(DrawingContext Dc)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs == null)
            {
                return;
            }

            if (Dc != null)
            {
                Rect drawRect = GetBackgroundRect();
                Dc.DrawImage(m_dgsRenderBitmap, drawRect);
            }
        }

        /// <summary>
        /// Draws the DGS curves into their visual and snapshots them at the background size. The
        /// active DGS brush and pen must already be assigned, which the device switch does before
        /// this call.
        /// </summary>
        private void CreateDgs()
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs == null)
            {
                return;
            }
            using (DrawingContext RtDc = m_DgsDrawingVisual.RenderOpen())
            {
                Rect drawRect = GetBackgroundRect();
                DrawDgs(RtDc);
                // The content is committed when the context closes, so it closes before rendering.
                RtDc.Close();
                m_dgsRenderBitmap = new RenderTargetBitmap(
                    (int) drawRect.Width, (int) drawRect.Height, 96, 96,
                    PixelFormats.Pbgra32);
                m_dgsRenderBitmap.Render(m_DgsDrawingVisual);
                m_dgsRenderBitmap.Freeze();
            }
        }

        /// <summary>
        /// Pastes the DAC snapshot when the movie has DAC data; the bitmap comes from CreateDac.
        /// </summary>
        private void DisplayDac(DrawingContext Dc, bool bFillIn)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac == null)
            {
                return;
            }
            if (Dc != null)
            {
                Rect drawRect = GetBackgroundRect();
                Dc.DrawImage(m_dacRenderBitmap, drawRect);
            }
        }

        /// <summary>
        /// Same render-then-snapshot sequence as CreateDgs, applied to the DAC curves.
        /// </summary>
        private void CreateDac(bool bFillIn)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac == null)
            {
                return;
            }
            using (DrawingContext RtDc = m_DacDrawingVisual.RenderOpen())
            {
                Rect drawRect = GetBackgroundRect();
                DrawDac(RtDc, bFillIn);
                // The content is committed when the context closes, so it closes before rendering.
                RtDc.Close();
                m_dacRenderBitmap = new RenderTargetBitmap(
                    (int) drawRect.Width, (int) drawRect.Height, 96, 96,
                    PixelFormats.Pbgra32);
                m_dacRenderBitmap.Render(m_DacDrawingVisual);
                m_dacRenderBitmap.Freeze();
            }
        }

        /// <summary>
        /// The stored lists are cleared and refilled only while m_iCurRec is 0; at any other value
        /// this redraws the geometry kept from the last rebuild. Each curve's sample range depends
        /// on the DAC type, the 1-based thick-curve index selects the width-2 pen, and DAC2080 adds
        /// its vertical start markers last.
        /// </summary>
        private void DrawDac(DrawingContext Dc, bool bFillIn)
        {
            if (m_iCurRec == 0)
            {
                m_dacList.Clear();
                m_dacPenWidthList.Clear();
            }
            DAC_TYPE eDacType = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_eDacType;
            int iStart = 0;
            int iEnd = 0;
            int iPenWidth = 1;

            for (var i = 0; i < Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nCurves; i++)
            {
                // A null curve is skipped entirely, including its pen width and range.
                var pDacData = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_fCurveData[i];
                if (pDacData == null)
                {
                    continue;
                }
                if (eDacType == DAC_TYPE.DAC_2080)
                {
                    // DAC2080 curves run from one past each start position to one before the next,
                    // so m_fDac2080StartX needs m_nCurves + 1 entries. A next start of 0 yields
                    // -1, and the curve then ends at m_nAdtEnd[i]. Example: starts 0, 40, 90, 0
                    // give curves 1 to 39, 41 to 89, and 91 to m_nAdtEnd[2].
                    iStart = (int) Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_fDac2080StartX[i] + 1;
                    iEnd = (int) Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_fDac2080StartX[i + 1] - 1;
                    if (iEnd == -1)
                    {
                        iEnd = (int) Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nAdtEnd[i];
                    }
                }
                else
                {
                    iStart = (int) Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nAdtStart[i];
                    iEnd = (int) Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_nAdtEnd[i];
                }

                // The thick-curve index counts from 1: a value of 2 thickens curve index 1, and 0
                // thickens none.
                if (i == Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_iThickDacCurveIndex - 1)
                {
                    iPenWidth = 2;
                }
                else
                {
                    iPenWidth = 1;
                }

                // With CNDAC and its zero-dB line switched off, curve 0 is skipped after its range
                // has been worked out.
                if (i == 0 && Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_eDacType == DAC_TYPE.DAC_CNDAC &&
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_swCndacZerodBLine == SWITCH.OFF)
                {
                    continue;
                }
                // The result is not checked; a failed curve has already been reported, and the
                // loop moves on.
                CreateDacWavePoints(Dc, pDacData, iStart, iEnd, iPenWidth, bFillIn);
            }

            // Stored groups are drawn in insertion order, each with the pen whose width was saved
            // at the same index.
            for (int i = 0; i < m_dacList.Count; i++)
            {
                if ((int) m_dacPenWidthList[i] == 1)
                {
                    Dc.DrawGeometry(m_DacBrush, m_DacPen1, m_dacList[i] as GeometryGroup);
                }
                else
                {
                    Dc.DrawGeometry(m_DacBrush, m_DacPen2, m_dacList[i] as GeometryGroup);
                }
            }

            // This test uses the type string rather than m_eDacType. With TVG on, the markers come
            // from the TVG start list.
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_strType == "DAC2080")
            {
                iPenWidth = 1;
                if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_swTvg == SWITCH.ON)
                {
                    DrawDac2080VertLines(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_fDac2080TVG_StartX,
                        iPenWidth);
                }
                else
                {
                    DrawDac2080VertLines(Dc, Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac.m_fDac2080StartX,
                        iPenWidth);
                }
            }
        }

        /// <summary>
        /// DGS version of the height mapping: the same clamp, table lookup, plus 1 and 3%
        /// enlargement, but a value above the waveform top is set to one pixel under it. x includes
        /// the waveform start and is spread by grid width over a fixed 275. Unlike the DAC version,
        /// the caller's array is left unchanged. Example: grid width 550 gives multiplier 2, so
        /// index 10 sits 20 pixels right of the start.
        /// </summary>
        private void CalculateDGSMaxDisplayPts(float[] fMax, ref int iStart, ref int iEnd, int npts)
        {
            var fMultiplier = m_iGridWidth/275f;
            float fValue;
            int iTotalPts = fMax.Length;
            int iOffset = m_iWaveFormBegX;
            for (var i = iStart; i < iEnd; i++)
            {
                // Indices at or past the sample count are skipped, leaving their slots at 0.
                if (i >= iTotalPts)
                {
                    continue;
                }
                fValue = fMax[i];
                if (fValue > m_fYMaxPixelHeight)
                {
                    fValue = (uint) m_fYMaxPixelHeight;
                }
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    m_fMaxPosList[i] = (float) (m_iWaveFormEndY -
                                                (m_rtScaleData.scale_s0_100p_rectify[(int) fValue]*m_fYScale + 1)*
                                                1.03);
                }
                else
                {
                    m_fMaxPosList[i] = (float) (m_iWaveFormEndY -
                                                (m_rtScaleData.scale_s0_110p_rectify[(int) fValue]*m_fYScale + 1)*
                                                1.03);
                }
                if (m_fMaxPosList[i] < m_iWaveFormBegY)
                {
                    m_fMaxPosList[i] = m_iWaveFormBegY + 1;
                }
                m_fXPosList[i] = (iOffset + i*fMultiplier);
            }
            // Points before iStart copy iStart exactly, with no 3% change; LookForNewStartPt later
            // skips this flat run.
            for (var i = 0; i < iStart; i++)
            {
                m_fXPosList[i] = m_fXPosList[iStart];
                m_fMaxPosList[i] = m_fMaxPosList[iStart];
            }
            // Points from iEnd onward copy point iEnd - 1. With iEnd 0 this reads index -1 and
            // throws, and CreateDGSCurveLine reports the exception.
            if (iEnd >= 0)
            {
                for (var i = iEnd; i < fMax.Length; i++)
                {
                    if (i >= iTotalPts)
                    {
                        continue;
                    }
                    {
                        m_fXPosList[i] = m_fXPosList[iEnd - 1];
                        m_fMaxPosList[i] = m_fMaxPosList[iEnd - 1];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first index whose value differs from element 0, or 0 when every entry
        /// matches. Example: 300, 300, 300, 250 gives 3. An empty list throws at element 0.
        /// </summary>
        private int LookForNewStartPt(float[] fMaxPosList)
        {
            var iStart = 0;
            var fFirstPosValue = fMaxPosList[0];
            for (var i = 1; i < fMaxPosList.Length; i++)
            {
                if (fMaxPosList[i] != fFirstPosValue)
                {
                    iStart = i;
                    break;
                }
            }
            return iStart;
        }

        /// <summary>
        /// Stores one DGS polyline only while m_iCurRec is 0. The polyline begins at the first
        /// change in height, which replaces iStart and drops the leading flat copy. Each x is
        /// scaled by 1.03 and moved 13 pixels left, and each y is lifted 27. Example: x 100 becomes
        /// 90.
        /// </summary>
        private void GetDGSGeometry(DrawingContext Dc, float[] fXPosList, float[] fMaxPosList, int iStart, int iEnd,
            int iPenWidth)
        {
            if (fXPosList == null)
            {
                return;
            }
            if (m_iCurRec == 0)
            {
                int iNewStart = LookForNewStartPt(fMaxPosList);
                GeometryGroup geometryGroup = DrawLineGeometry(fXPosList, fMaxPosList, iNewStart, iEnd, -13, 1.03f, 27);
                m_dgsList.Add(geometryGroup);
            }
        }

        /// <summary>
        /// Sizes the buffers to the grid width rather than the sample count, so every written index
        /// must fit inside it. Any exception from the mapping or the geometry step is reported
        /// through Global.DisplayError and the method returns false.
        /// </summary>
        private bool CreateDGSCurveLine(DrawingContext Dc, float[] linePoints, int iStart, int iEnd, int iPenWidth)
        {
            var errCode = true;
            try
            {
                int npts = linePoints.Length;
                m_fXPosList = new float[m_iGridWidth];
                m_fMaxPosList = new float[m_iGridWidth];

                CalculateDGSMaxDisplayPts(linePoints, ref iStart, ref iEnd, npts);
                GetDGSGeometry(Dc, m_fXPosList, m_fMaxPosList, iStart, iEnd, iPenWidth);
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
                errCode = false;
            }
            return errCode;
        }

        /// <summary>
        /// Unlike DrawDac, this clears the list on every call, but GetDGSGeometry refills it only
        /// while m_iCurRec is 0, so a rebuild at any other record draws no DGS curves. The three
        /// warning curves and the main DGS curve share one start, one end and one pen.
        /// </summary>
        private void DrawDgs(DrawingContext Dc)
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs == null)
            {
                return;
            }
            m_dgsList.Clear();
            var iPenWidth = 1;
            float[] gatePoints = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.WarningData1;
            if (gatePoints != null)
            {
                CreateDGSCurveLine(Dc, gatePoints,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iStartX,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iEndX,
                    iPenWidth);
            }
            gatePoints = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.WarningData2;
            if (gatePoints != null)
            {
                CreateDGSCurveLine(Dc, gatePoints,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iStartX,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iEndX,
                    iPenWidth);
            }
            gatePoints = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.WarningData3;
            if (gatePoints != null)
            {
                CreateDGSCurveLine(Dc, gatePoints,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iStartX,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iEndX,
                    iPenWidth);
            }

            gatePoints = Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.DgsData;
            if (gatePoints != null)
            {
                CreateDGSCurveLine(Dc, gatePoints,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iStartX,
                    Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs.m_iEndX,
                    iPenWidth);
            }
            for (int i = 0; i < m_dgsList.Count; i++)
            {
                Dc.DrawGeometry(m_DgsBrush, m_DgsPen, m_dgsList[i] as GeometryGroup);
            }
        }

        #endregion

        #region UPDATE BACKGROUNDS

        /// <summary>
        /// Per-frame entry for the outline display. It records iCurRec for the DAC and DGS
        /// builders, then draws back to front: grid, peak memory, trace, DAC and DGS snapshots, API
        /// markers, gates, time, flag and BEA lines. Without an x list nothing is reopened and the
        /// old frame stays. After an exception the error is reported, and whatever was drawn before
        /// it is kept, because disposing the context commits it.
        /// </summary>
        public void DrawWaveformOutline(int iCurRec)
        {
            try
            {
                if (Global.gageMovieFile.m_MovieFileInfo.m_fXPosList != null)
                {
                    // Reopening m_DrawingVisual discards its previous content, so each frame
                    // starts empty.
                    using (DrawingContext RtDc = m_DrawingVisual.RenderOpen())
                    {
                        m_iCurRec = iCurRec;
                        DisplayGrid(RtDc);
                        DrawPeakMemOutLine(RtDc);
                        DrawAscanOutLine(RtDc);
                        DisplayDac(RtDc, false);
                        DisplayDgs(RtDc);

                        DrawApiMarker(RtDc);
                        DrawGate1(RtDc);
                        DrawGate2(RtDc);
                        DrawGateIf(RtDc);
                        DisplayTimeFrame(RtDc, iCurRec);
                        DisplayFlagRect(RtDc);
                        DisplayG2Bea(RtDc);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
            }
        }

        /// <summary>
        /// Builds a filled outline of the peak trace. It starts on the axis under the first x, goes
        /// to the peak min and then the peak max of each column at x + 3, and ends on the axis
        /// under the last x; the open figure is filled as if closed. It pairs the live x list with
        /// the peak lists, so those must be at least as long. An empty x list throws at index 0.
        /// </summary>
        private PathFigure CreatePeakMemFullCurve()
        {
            var path = new PathFigure();
            path.StartPoint = new Point(
                m_iWaveFormBegX + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[0],
                Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis);

            var pathSegments = new PathSegmentCollection();
            int icount = Global.gageMovieFile.m_MovieFileInfo.m_fXPosList.Length;
            var iOffset = 3;

            for (var i = 0; i < icount; i++)
            {
                var lPoint1 = new LineSegment();
                lPoint1.Point = new Point(
                    m_iWaveFormBegX + iOffset + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[i],
                    (int) Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMinPosList[i]);
                pathSegments.Add(lPoint1);

                var lPoint2 = new LineSegment();
                lPoint2.Point = new Point(
                    m_iWaveFormBegX + iOffset + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[i],
                    (int) Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMaxPosList[i]);
                pathSegments.Add(lPoint2);
            }

            var lPoint3 = new LineSegment();
            lPoint3.Point = new Point(
                m_iWaveFormBegX + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[icount - 1],
                Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis);
            pathSegments.Add(lPoint3);

            path.Segments = pathSegments;
            return path;
        }

        /// <summary>
        /// Same shape as CreatePeakMemFullCurve, built from the live min and max lists.
        /// </summary>
        private PathFigure CreateFullCurve()
        {
            var path = new PathFigure();
            path.StartPoint = new Point(
                m_iWaveFormBegX + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[0],
                Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis);

            var pathSegments = new PathSegmentCollection();
            int icount = Global.gageMovieFile.m_MovieFileInfo.m_fXPosList.Length;
            var iOffset = 3;

            for (var i = 0; i < icount; i++)
            {
                var lPoint1 = new LineSegment();
                lPoint1.Point = new Point(
                    m_iWaveFormBegX + iOffset + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[i],
                    (int) Global.gageMovieFile.m_MovieFileInfo.m_fMinPosList[i]);
                pathSegments.Add(lPoint1);

                var lPoint2 = new LineSegment();
                lPoint2.Point = new Point(
                    m_iWaveFormBegX + iOffset + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[i],
                    (int) Global.gageMovieFile.m_MovieFileInfo.m_fMaxPosList[i]);
                pathSegments.Add(lPoint2);
            }

            var lPoint3 = new LineSegment();
            lPoint3.Point = new Point(
                m_iWaveFormBegX + Global.gageMovieFile.m_MovieFileInfo.m_fXPosList[icount - 1],
                Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis);
            pathSegments.Add(lPoint3);

            path.Segments = pathSegments;
            return path;
        }

        /// <summary>
        /// Fills the peak shape only when peak hold or peak memory is on, using the peak brush and
        /// a strokeless pen, whatever the rectify type.
        /// </summary>
        private void DrawPeakMemFillin(DrawingContext Dc)
        {
            if (m_setupdata.m_swPeakHold == SWITCH.ON || m_setupdata.m_swPeakMemory == SWITCH.ON)
            {
                PathFigure path = CreatePeakMemFullCurve();

                var pathFigureCollection = new PathFigureCollection();
                pathFigureCollection.Add(path);

                var pathGeometry = new PathGeometry();
                pathGeometry.Figures = pathFigureCollection;
                pathGeometry.Freeze();

                Dc.DrawGeometry(m_peakMemBrush, m_GraphPen, pathGeometry);
            }
        }

        /// <summary>
        /// Fills the live trace shape with the scheme's trace brush and strokes it with the trace
        /// pen.
        /// </summary>
        private void DrawAscanFillin(DrawingContext Dc)
        {
            PathFigure path = CreateFullCurve();

            var pathFigureCollection = new PathFigureCollection();
            pathFigureCollection.Add(path);

            var pathGeometry = new PathGeometry();
            pathGeometry.Figures = pathFigureCollection;
            Dc.DrawGeometry(GetWaveFormBrush(), GetWaveFormPen(), pathGeometry);
        }

        /// <summary>
        /// Filled counterpart of DrawWaveformOutline, with the same layer order and the same error
        /// handling. It does not update m_iCurRec, which keeps the value the outline path last set.
        /// </summary>
        public void DrawWaveformFillin(int iCurRec)
        {
            try
            {
                if (Global.gageMovieFile.m_MovieFileInfo.m_fXPosList != null)
                {
                    using (DrawingContext RtDc = m_DrawingVisual.RenderOpen())
                    {
                        DisplayGrid(RtDc);
                        DrawPeakMemFillin(RtDc);
                        DrawAscanFillin(RtDc);
                        DisplayDac(RtDc, true);
                        DisplayDgs(RtDc);

                        DrawApiMarker(RtDc);
                        DrawGate1(RtDc);
                        DrawGate2(RtDc);
                        DrawGateIf(RtDc);
                        DisplayTimeFrame(RtDc, iCurRec);
                        DisplayFlagRect(RtDc);
                        DisplayG2Bea(RtDc);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
            }
        }

        #endregion

        #region VISUAL

        /// <summary>
        /// WPF reads the child count and each child by index to render and walk the tree. Both come
        /// straight from m_VisualChildren, so its order is the drawing order.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return m_VisualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return m_VisualChildren[index];
        }

        #endregion
    }
}
