/*
 * Works out, for one recorded frame, where gate 1, gate 2 and the IF gate sit on the waveform
 * grid, and turns that into screen polygons, minimum-depth markers, crossing triangles and
 * show-triangle flags. Nothing is rendered here: every shape is copied into point arrays on
 * Global.gageMovieFile.m_MovieFileInfo for other code to draw. init fixes the grid layout.
 * UpdateGates then loads the setup and that record's measured results, and shifts gate start
 * positions for tracking. Next, for each active gate it calls SetCurrentGate, which points
 * m_gateData and m_gateRealTimeData at that gate and fills in its sound path, width, minimum
 * depth, level and alarm code. DrawGate comes after. That pairing must not be reordered.
 */
namespace GageViewMovie
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Keeps per-frame state in fields rather than passing it between methods: the setup, the
    /// current record's results, the gate being processed and one reusable tracking record. init
    /// must run before UpdateGates, because every pixel computation reads the grid geometry it
    /// sets. Gate objects taken from the setup are referenced, not copied, because they are
    /// compared with null, so every position and width written here changes the setup's own gate
    /// objects. Those values stay until a later frame writes them again.
    /// </summary>
    public class cRtGates
    {
        // Methods
        public cRtGates()
        {
            // A new struct starts with every field zero. This single record is filled by each
            // gate's tracking computation in turn. Its length is only written when a tracking
            // shift is actually computed, so otherwise it keeps whatever an earlier gate or frame
            // left there.
            this.m_gateTrack = new RtGateTrackInfo_t();
        }

        /// <summary>
        /// Sets the grid rectangle and wave-area size in screen pixels and clears RF mode. It reads
        /// the device type of the loaded movie file, so a movie file must already be open. The
        /// image argument is only stored.
        /// </summary>
        public void init(System.Windows.Controls.Image WfImage)
        {
            // Default layout: grid size, the gate's horizontal and vertical screen limits, and the
            // half-height used for RF display.
            m_iGridWidth = 465;
            m_iGridHeight = 310;
            m_iGateBegX = 23;
            m_iGateEndX = 488;
            m_iGateBegY = 55;
            m_iGateEndY = 361;
            // In both layouts the RF height is half the grid height (155 of 310, 130 of 260). The
            // RF centre line is therefore m_iGateBegY plus this value, and RF gates are placed up
            // or down from it.
            m_iGridRfHeight = 155;

            // The 6LT device uses a narrower, shorter grid, so all seven values are replaced, not
            // only the ones that differ.
            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                m_iGridWidth = 443;
                m_iGridHeight = 260;
                m_iGateBegX = 23;
                m_iGateEndX = 516;
                m_iGateBegY = 55;
                m_iGateEndY = 315;
                m_iGridRfHeight = 130;
            }

            m_WfImage = WfImage;
            // The wave area matches the grid. DrawGate divides this width by the waveform point
            // count to get dx, the screen pixels per waveform point.
            m_ixWave = m_iGridWidth;
            m_iyWave = m_iGridHeight;
            m_iLeft = 25;
            // Only this method ever sets m_bRf to false. DrawGate sets it to true once the setup
            // rectifies as RF, and nothing here clears it again until init runs.
            m_bRf = false;
        }

        /// <summary>
        /// Moves the stored start X of each gate for the current frame. The IF gate is handled only
        /// when it exists and is switched on, gate 1 is always handled, and gate 2 only when it is
        /// on. Each step reads setup start times and this record's sound paths, never another
        /// gate's m_iXPos, so the steps do not depend on one another's results.
        /// </summary>
        private void AdjustGate1And2XPosBasedOnGateTracking()
        {
            if(this.m_gateIfData != null && m_gateIfData.m_swStatus == SWITCH.ON)
            {
                AdjustGateIfXPos();
                
            }
            AdjustGate1XPos();
            if (this.m_gate2Data.m_swStatus == SWITCH.ON)
            {
                AdjustGate2XPos();
            }
        }

        /// <summary>
        /// Sets gate 1's m_iXPos in grid points. Without tracking it comes straight from the setup.
        /// With IF tracking it is measured from the IF gate's position. Any other track type leaves
        /// m_iXPos as it was.
        /// </summary>
        private void AdjustGate1XPos()
        {
            float fXPos = 0f;

            if ((this.m_gate1Data.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_OFF))
            {
                // Example: start 10 µs, delay 2 µs, gate pixel 5 per µs gives (10 − 2) × 5 = 40.
                // The cast truncates toward zero, so a start before the delay gives a negative X.
                float fXPixel = (this.m_gate1Data.m_fStart_us - this.m_setupData.m_fDelay_us) * this.m_gate1Data.m_fPixel;
              
                this.m_gate1Data.m_iXPos = (int)fXPixel;
            }
            else if (this.m_gate1Data.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATEIF)
            {
                // The reference is the IF gate's set start unless this record measured a positive
                // IF sound path, which then takes its place.
                fXPos = this.m_gateIfData.m_fStart_us;
                if (this.m_gateIfRealTimeData.m_fGateSoundPath_us > 0.0)
                {
                    fXPos = this.m_gateIfRealTimeData.m_fGateSoundPath_us;
                }

                // Either condition zeroes the reference. The final test then skips the shift and
                // gate 1 keeps its previous m_iXPos.
                if (m_gateIfData.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON)
                {
                    fXPos = 0;
                }
                
                if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
                {
                    fXPos = 0;
                }
                
                if (fXPos > 0.0)
                {

                    // The tracked start is gate 1's own start offset laid on top of the IF
                    // reference. For example, 4 µs after an IF echo at 12 µs gives 16 µs.
                    float x = this.m_gate1Data.m_fStart_us + fXPos;

                    // Gate 1's own m_fDelay is used here. AdjustGate2XPos uses the setup delay for
                    // its gate-1 tracking case, and the IF case there uses gate 2's m_fDelay.
                    SetStartPos(x, this.m_gate1Data.m_fDelay, this.m_gate1Data.m_fPixel, this.m_gate1Data);
                }
            }
        }

        /// <summary>
        /// Sets gate 2's m_iXPos in grid points. With tracking off it comes from the setup;
        /// otherwise gate 2's start offset is added to a reference position taken from gate 1, the
        /// IF gate, or both, depending on its track type. Any result that is not positive leaves
        /// m_iXPos unchanged.
        /// </summary>
        private void AdjustGate2XPos()
        {
            float gate1SoundPath = this.m_gate1RealTimeData.m_fGateSoundPath_us;
            float gate1Start = this.m_gate1Data.m_fStart_us;

            // With no IF gate in the setup, both IF values stay zero. The IF-based reference then
            // falls to zero and no shift is applied.
            float gateIfStart = 0;
            float gateIfSoundPath = 0;
            if (m_gateIfData != null)
            {
                gateIfStart = this.m_gateIfData.m_fStart_us;
                gateIfSoundPath = this.m_gateIfRealTimeData.m_fGateSoundPath_us;
            }

            if ((this.m_gate2Data.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_OFF))
            {
                // Same formula as gate 1 without tracking: (start − delay) × gate pixel,
                // truncated. The early return keeps the switch below for tracked gates only.
                float fXPixel =(this.m_gate2Data.m_fStart_us - this.m_setupData.m_fDelay_us) * this.m_gate2Data.m_fPixel;
               
                this.m_gate2Data.m_iXPos = (int)fXPixel;
                return;
            }

           switch (this.m_gate2Data.m_eTrackType)
            {
                case GATE_TRACK_TYPE.GATE_TRACK_GATE1:
                    {
                        // The reference is gate 1's set start, or gate 1's measured sound path for
                        // this record when that is positive. Example: gate 1 at 10 µs with an echo
                        // found at 14 µs, and gate 2 set 3 µs later, puts gate 2 at 17 µs before
                        // the delay is taken off.
                        float fRefPos = gate1Start;
                        
                        if (gate1SoundPath > 0.0)
                        {
                            fRefPos = gate1SoundPath;
                        }
                        float fStart = this.m_gate2Data.m_fStart_us + fRefPos;
                        
                        // This case converts with gate 1's pixel scale and the setup delay, not
                        // gate 2's own values.
                        SetStartPos(fStart,this.m_setupData.m_fDelay_us, this.m_gate1Data.m_fPixel, this.m_gate2Data);
                        break;
                    }
                case GATE_TRACK_TYPE.GATE_TRACK_GATEIF:
                    {
                        float fRefPos = gateIfStart;

                        if (gateIfSoundPath > 0.0)
                        {
                            fRefPos = gateIfSoundPath;
                        }

                        // The same two conditions that cancel IF tracking for gate 1 cancel it
                        // here, so gate 2 then keeps its previous X.
                        if (this.m_gateIfData.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON)
                        {
                            fRefPos = 0;
                        }

                        if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
                        {
                            fRefPos = 0;
                        }

                        if (fRefPos > 0)
                        {
                            float fStart = this.m_gate2Data.m_fStart_us + fRefPos;
                            SetStartPos(fStart, this.m_gate2Data.m_fDelay, this.m_gate2Data.m_fPixel, this.m_gate2Data);
                        }
                        break;
                    }
                    

                // Gate 2 follows gate 1, which in turn sits behind the IF gate. Example: gate 1
                // start 5, IF start 3, IF sound path −1 so the cut-off stays 3, gate 1 sound path
                // 0: the reference becomes 5 + 3 = 8. With the IF run on it drops back to 5, and a
                // gate 2 start of 4 gives 9 before the delay.
                case GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON:
                    {
                        float fRefPos = gate1Start;
                        float iCutOffLen = gateIfStart;

                        // A zero IF sound path passes this test (>= 0), unlike the strictly
                        // positive tests used for the other references.
                        if (gateIfSoundPath >= 0)
                        {
                            iCutOffLen = gateIfSoundPath;
                        }
                        if (gate1SoundPath > 0.0)
                        {
                            fRefPos = gate1SoundPath;
                        }
                        else
                        {
                            // The IF offset is added only when gate 1 has no echo of its own. A
                            // measured gate 1 sound path is used as it is.
                            fRefPos += iCutOffLen;
                        }

                        if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
                        {
                            // The cut-off is taken off in every IF-run case, including when a gate
                            // 1 echo was used, so the reference can drop to zero or below and skip
                            // the shift.
                            fRefPos -= iCutOffLen;
                        }


                        if (fRefPos > 0.0)
                        {
                            float fStart = this.m_gate2Data.m_fStart_us + fRefPos;
                            SetStartPos(fStart, this.m_gate2Data.m_fDelay, this.m_gate2Data.m_fPixel, this.m_gate2Data);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the IF gate's X from its setup start. It does nothing when the gate is switched off
        /// or its track type is GATE_IF_RUNOFF.
        /// </summary>
        private void AdjustGateIfXPos()
        {
            if ((this.m_gateIfData.m_eTrackType == GATE_TRACK_TYPE.GATE_IF_RUNOFF) || (this.m_gateIfData.m_swStatus == SWITCH.OFF))
            {
                return;
            }
            float x = 0f;
            // While the IF run is on, the IF gate is pinned at X 0. Other gates are shifted
            // relative to its echo instead, through the negative fTrack used in the tracking
            // computations.
            if (this.m_setupData.m_swGateIfRun == SWITCH.OFF)
            {
                x = (this.m_gateIfData.m_fStart_us - this.m_setupData.m_fDelay_us) * this.m_gateIfData.m_fPixel;
            }
            this.m_gateIfData.m_iXPos = (int)x;
        }


        /// <summary>
        /// Builds the small minimum-depth marker for the current gate at m_iMinDepth. dx and dy are
        /// the screen-pixels-per-point factors from DrawGate. The marker hangs below the gate's
        /// level line, or below the top line when drawing at the top.
        /// </summary>
        private void CreateMinDepth(float dx, float dy, bool bPositiveMinDepth, bool bDrawAtTop)
        {
            float iTopY;
            Point[] arPoints = new Point[4];
            int iLeft = m_gateData.m_iMinDepth;

            // The marker X is kept within 0..483 grid points before scaling, so a large or
            // negative minimum depth cannot place it off the grid.
            if (iLeft > 483)
            {
                iLeft = 483;
            }
            if (iLeft <= 0)
            {
                iLeft = 0;
            }

            float fLeft = m_iLeft + dx * iLeft;

            // At the top, the marker ignores the level. Otherwise it follows the level line for
            // normal display, or the positive or negative RF line chosen by the caller.
            if (bDrawAtTop)
            {
                iTopY = GetTopYValue();
            }
            else
            {
                if (m_bRf)
                {
                    if (bPositiveMinDepth)
                    {
                        iTopY = GetPosRfYPos();
                    }
                    else
                    {
                        iTopY = GetNegRfYPos();
                    }
                }
                else
                {
                    iTopY = GetYPos();
                }
            }

            // Three corners and a closing copy of the first: a right triangle with its vertical
            // edge from one to four dy below the line and a 4-point base running right. The
            // closing point is needed because consumers get a closed outline.
            arPoints[0] = new Point(fLeft, iTopY + dy);
            arPoints[1] = new Point(fLeft, iTopY + 4 * dy); 
            arPoints[2] = new Point(fLeft + 4 * dx, iTopY + 4 * dy);
            arPoints[3] = arPoints[0];

            DrawGatePoints(arPoints, bPositiveMinDepth);
        }

        /// <summary>
        /// Draws the current gate and then its crossing triangle. The gate is placed at the top of
        /// the grid when the corrosion gage is on and at its level height otherwise. DrawGate(bool,
        /// ref float) returns the gate's right edge in MaxGateWidth, which is passed on to the
        /// triangle step.
        /// </summary>
        private bool DrawGate()
        {
            bool bDrawAtTop = false;
            float MaxGateWidth = 0f;

            // First.  Let's handle corrosionm then this may overwrite the location
            // of the gate.

            if (m_setupData.m_swCorrosionGage == SWITCH.ON)
            {
                // For the top and both bottoms, it is different.
                bDrawAtTop = true;

                DrawGate(bDrawAtTop, ref MaxGateWidth);
            }
            else
            {
                if ((m_setupData.m_swCorrosionGage == SWITCH.ON)
                    && (m_setupData.m_swCorrosionAutoMode == SWITCH.OFF))
                {
                    // For the top and both bottoms, it is different.
                    bDrawAtTop = true;
                }

                DrawGate(bDrawAtTop, ref MaxGateWidth);
            }


            // Runs even when the gate outline was skipped; DrawGateCrossing makes its own on/off
            // and crossing checks.
            DrawGateCrossing(MaxGateWidth);
            return true;
        }

        /// <summary>
        /// Clamps the current gate to the wave area, builds its outline for the selected polarity,
        /// and adds a minimum-depth marker when that alarm is active. It returns true in every
        /// case. MaxGateWidth receives the screen X of the gate's right end, computed even for a
        /// switched-off gate.
        /// </summary>
        public bool DrawGate(bool bDrawAtTop, ref float MaxGateWidth)
        {
            bool bRetStatus = true;
            // Screen pixels per waveform point. Example: scale 1, wave width 465 and 930 recorded
            // points give 0.5.
            float dx = (m_iScale * m_ixWave) / (float)m_iWaveformWidth;
            // Screen pixels per amplitude unit on a 0..255 scale. Example: a 310-pixel grid gives
            // about 1.22.
            float dy = m_iGridHeight / m_fYMaxPixelHeight;


            float fXvalue;

            // Adjust the gate width.  The width may go past the
            // waveform.
            if ((this.m_gateData.m_iWidth + this.m_gateData.m_iXPos) >= this.m_ixWave)
            {
                // A gate starting beyond the wave area is pulled back to 10 points from its right
                // edge with a token width of 5. This is written into the setup's gate object.
                if (this.m_gateData.m_iXPos > this.m_ixWave)
                {
                    this.m_gateData.m_iXPos = this.m_ixWave - 10;
                    this.m_gateData.m_iWidth = 5;
                }
                else
                {
                    // A gate that only runs past the right edge has its width reset from its start
                    // to the edge plus a margin: 69 points on the 6LT layout, 26 otherwise.
                    // Example on the default layout: X 400 on a 465-wide area gives 465 − 400 + 26
                    // = 91.
                    if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
                    {
                        m_gateData.m_iWidth = m_ixWave - m_gateData.m_iXPos + 40 + 29;
                    }
                    else
                    {
                        m_gateData.m_iWidth = m_ixWave - m_gateData.m_iXPos + 26;
                    }

                }
            }

            // RF display changes which Y line each polarity uses in every drawing helper, so this
            // must be set before the outline and marker are built.
            if (m_setupData.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
            {
                this.m_bRf = true;
            }
            if (this.m_gateData.m_swStatus == SWITCH.ON)
            {
                // Positive and positive-and-negative gates both go through
                // DrawPositiveNegativeGate, which splits them by polarity itself. A polarity value
                // outside these three draws no outline, though the minimum-depth marker below can
                // still be added.
                switch (this.m_gateData.m_ePolarityType)
                {
                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE:
                        {
                            DrawPositiveNegativeGate(dx, dy, bDrawAtTop);
                            break;
                        }
                        
                    case GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE:
                        {
                            DrawNegativeGate(dx, dy, bDrawAtTop);
                            break;
                        }  
                        
                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE:
                        {
                            DrawPositiveNegativeGate(dx, dy, bDrawAtTop);
                            break;
                        }


                }


                // Gate 1, gate 2 and the IF gate are the gates this test admits. The marker is
                // added only when the gate's alarm type is minimum depth.
                if (((this.m_gateData.m_eGateNumber) == EGateNumber.GATE1)
                    || ((this.m_gateData.m_eGateNumber) == EGateNumber.GATE2)
                    || ((this.m_gateData.m_eGateNumber) == EGateNumber.IFGATE) )
                {
                    if (this.m_gateData.m_eAlarmType == GATE_ALARM_TYPE.GATE_ALARM_MIN_DEPTH)

                    {
                        this.DrawMinDepthMarker(dx, dy, bDrawAtTop);
                    }
                }
            }

            // The right edge is the left margin plus start and width, both scaled by dx. Example:
            // left 25, dx 0.5, X 40, width 91 gives 25 + 20 + 45.5 = 90.5.
            fXvalue = (float)(this.m_iLeft + (dx * this.m_gateData.m_iXPos));
            MaxGateWidth = (float)(fXvalue + (dx * this.m_gateData.m_iWidth));
            return bRetStatus;
        }


        /// <summary>
        /// Chooses which minimum-depth markers to build. In RF mode there is one per drawn polarity
        /// line, so positive-and-negative gets two. In normal display there is a single marker on
        /// the level line, stored in the negative slot.
        /// </summary>
        private void DrawMinDepthMarker(float dx, float dy, bool bDrawAtTop)
        {
            if (m_bRf)
            {
                switch (m_gateData.m_ePolarityType)
                {
                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE:
                        {
                            CreateMinDepth(dx, dy, true, bDrawAtTop);
                            CreateMinDepth(dx, dy, false, bDrawAtTop);
                            break;
                        }

                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE:
                        {
                            CreateMinDepth(dx, dy, true, bDrawAtTop);
                            break;
                        }

                    case GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE:
                        {
                            CreateMinDepth(dx, dy, false, bDrawAtTop);
                            break;
                        }

                }

            }
            else
            {
                CreateMinDepth(dx, dy, false, bDrawAtTop);
            }  
        }

        /// <summary>
        /// Adds the crossing triangle only for a switched-on gate whose record reports a gate
        /// crossing in this frame. With the corrosion gage on, in either auto mode, the triangle
        /// goes to the fixed bottom position instead of the level line.
        /// </summary>
        private void DrawGateCrossing(float fMaxGateWidth)
        {
            if (this.m_gateData.m_swStatus == SWITCH.OFF)
            {
                return;
            }

            if (m_gateRealTimeData.m_swGateCrossing == SWITCH.OFF)
                return;

            bool bDrawAtBottom = false;

            if ((this.m_setupData.m_swCorrosionGage == SWITCH.ON)
                && (this.m_setupData.m_swCorrosionAutoMode == SWITCH.OFF))
            {
                bDrawAtBottom = true;
            }

            else if ((this.m_setupData.m_swCorrosionGage == SWITCH.ON)
                    && (this.m_setupData.m_swCorrosionAutoMode == SWITCH.ON))
            {
                bDrawAtBottom = true;
            }
            DrawCrossingTriangle(bDrawAtBottom, fMaxGateWidth);
        }


        /// <summary>
        /// Builds the triangle for a negative or normal-display crossing at screen X fXvalue and
        /// stores it in the current gate's negative-triangle slot. The bottom position is a fixed Y
        /// of 260, or 450 when a print offset is set. Otherwise it sits at the level or negative RF
        /// line, moved by the Y-scale gap and the two offsets.
        /// </summary>
        private void DrawGateNegativeTriangle(bool bDrawAtBottom, float dx, float dy, float fXvalue)
        {
            Point[] arPoints = new Point[4];
            float fYvalue = 0;
            float fPoint = 0;

            // This adds 10 or 12 pixels of Y offset depending on whether the Y-axis scale is 100 %
            // or not.
            float dyy = m_setupData.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct ? 10 : 12;

            if (bDrawAtBottom)
            {
                if (m_iyPrintOffset == 0)
                {
                    fYvalue = 260;
                }
                else
                {
                    fYvalue = 450;
                }
            }
            else
            {
                if (m_bRf)
                {
                    // The extra gap is added only in this branch. At the bottom the triangle uses
                    // the fixed Y as it is, unlike the positive triangle, which adds the gap in
                    // both cases.
                    fYvalue = GetNegRfYPos() + dyy + m_iyPrintOffset - m_iyOffset; ;
                }
                else
                {
                    fYvalue = GetYPos() + dyy + m_iyPrintOffset - m_iyOffset; ;
                }
            }

            DrawOneTriangle(dx, dy, fXvalue, fYvalue, fPoint, arPoints, false);

        }

        /// <summary>
        /// Makes a downward-pointing triangle whose tip sits at fPoint and whose base is 4 pixels
        /// higher, spanning ±4 dx. It copies the points into the current gate's positive or
        /// negative triangle slot in the movie info. Any values passed in fPoint or arPoints are
        /// overwritten. Example: fYvalue 216 and dy 1.22 put the tip near 203.2 and the base near
        /// 199.2.
        /// </summary>
        private void DrawOneTriangle(float dx, float dy, float fXvalue, float fYvalue, float fPoint, Point[] arPoints, bool bPostive)
        {
            fPoint = fYvalue - 11 - 1.5f * dy;
            arPoints[0] = new Point(fXvalue, fPoint);
            arPoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
            arPoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
            arPoints[3] = arPoints[0];

            // Each call allocates a fresh four-point array, so the last triangle built for a gate
            // and polarity replaces the earlier one. A gate number outside the three cases stores
            // nothing.
            switch (m_gateData.m_eGateNumber)
            {
                case EGateNumber.GATE1:
                    {
                        if (bPostive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TrianglePoints[3] = arPoints[0];
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1TriangleNegPoints[3] = arPoints[0];
                        } 
                        break;
                    }


                case EGateNumber.GATE2:
                    {
                        if (bPostive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TrianglePoints[3] = arPoints[0];
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2TriangleNegPoints[3] = arPoints[0];
                        }   
                        break;
                    }

                case EGateNumber.IFGATE:
                    {
                        if (bPostive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTrianglePoints[3] = arPoints[0];
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints = new System.Windows.Point[4];
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints[0] = new Point(fXvalue, fPoint);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints[1] = new Point(fXvalue + 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints[2] = new Point(fXvalue - 4 * dx, fPoint - 4);
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfTriangleNegPoints[3] = arPoints[0];
                        } 
                        break;
                    }
            }


        }

        /// <summary>
        /// Returns the crossing X in grid points used for the triangle, starting from the gate's
        /// stored m_iSoundpath. For gates 1 and 2 under IF tracking the crossing is re-measured
        /// from the IF echo. Every result from gate 1 or 2 with the IF gate on is raised to at
        /// least the gate's start X, so the triangle never lands left of the gate.
        /// </summary>
        private int GetAdjustSoundpathDueToIfGate()
        {
            int iSoundPath = m_gateData.m_iSoundpath;
            if (m_gateData.m_eGateNumber == EGateNumber.IFGATE)
                return iSoundPath;
            if (m_gateIfData == null)
                return iSoundPath;
            if (m_gateIfData.m_swStatus == SWITCH.OFF)
                return iSoundPath;

            // This branch follows the IF gate's own track type. The next branch follows the
            // current gate's track type.
            if (m_gateIfData.m_eTrackType == GATE_TRACK_TYPE.GATE_IF_RUNON)
            {
                float gateIfSoundPath = m_gateIfData.m_fStart_us;
    

                if (m_gateIfRealTimeData.m_fGateSoundPath_us > 0)
                {
                    gateIfSoundPath = m_gateIfRealTimeData.m_fGateSoundPath_us;
                }

                // Example: gate sound path 20 µs, IF reference 8 µs, delay 2 µs, IF pixel 5 per µs
                // gives (20 − 8 − 2) × 5 = 50. A negative result becomes 0 and then the gate's
                // start X.
                float fVal = ((m_gateRealTimeData.m_fGateSoundPath_us - gateIfSoundPath - m_gateData.m_fDelay) * m_gateIfData.m_fPixel);

                iSoundPath = (fVal >= 0) ? (int)fVal : 0;

                if (iSoundPath < m_gateData.m_iXPos)
                    iSoundPath = m_gateData.m_iXPos;


            }
            else if (m_gateData.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON)
            {
                // The IF reference stays zero unless the IF gate is on and the IF run is active.
                // It then uses the measured IF sound path when that is zero or more, and the IF
                // start otherwise.
                float gateIfSoundPath = 0;
                if (m_gateIfData.m_swStatus == SWITCH.ON && m_setupData.m_swGateIfRun == SWITCH.ON)
                {
                    float gateIfSoundPath1 = m_gateIfRealTimeData.m_fGateSoundPath_us;
                    float gateIfSoundPath2 = m_gateIfData.m_fStart_us;
                    if (gateIfSoundPath1 >= 0)
                        gateIfSoundPath = gateIfSoundPath1;
                    else
                        gateIfSoundPath = gateIfSoundPath2;
                }

                float fVal = ((m_gateRealTimeData.m_fGateSoundPath_us - gateIfSoundPath - m_gateData.m_fDelay) * m_gateIfData.m_fPixel);

                iSoundPath = (fVal >= 0) ? (int)fVal : 0;

                if (iSoundPath < m_gateData.m_iXPos)
                    iSoundPath = m_gateData.m_iXPos;

            }
            else
            {
                if (iSoundPath < m_gateData.m_iXPos)
                    iSoundPath = m_gateData.m_iXPos;
            }

            return iSoundPath;


        }
        /// <summary>
        /// Turns the current gate's crossing into a screen X and builds one or two triangles there,
        /// depending on RF mode and polarity. The MaxGateWidth argument is not read.
        /// </summary>
        private void DrawCrossingTriangle(bool bDrawAtBottom, float MaxGateWidth)
        {
            float dx = (m_iScale * m_ixWave) / (float)m_iWaveformWidth;
            float dy = m_iGridHeight / m_fYMaxPixelHeight;


            int iSoundPath = GetAdjustSoundpathDueToIfGate();

            // Exactly −1 means no triangle. Any other negative value is drawn at point 1, and
            // anything past 490 is held at 490.
            if (iSoundPath == -1)
                return;
            if (iSoundPath > 490)
                iSoundPath = 490;
            if (iSoundPath < 0)
                iSoundPath = 1;
      
            // Example: left 25, dx 0.5 and crossing 50 give X 50. The next check keeps the X from
            // going left of the grid margin.
            float fXvalue = m_iLeft + dx * iSoundPath;

            if(fXvalue < m_iLeft)
                fXvalue = m_iLeft;
               
            // Normal display has only a negative-style triangle. In RF mode the polarity picks one
            // triangle or both, each stored in its own slot.
            if (!m_bRf)
            {
                DrawGateNegativeTriangle(bDrawAtBottom, dx, dy, fXvalue);
               
            }
            else
            {
                switch (m_gateData.m_ePolarityType)
                {
                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE:
                        {
                            DrawGatePostiveTriangle(bDrawAtBottom, dx, dy, fXvalue);
                            break;
                        }

                    case GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE:
                        {
                            DrawGateNegativeTriangle(bDrawAtBottom, dx, dy, fXvalue);
                            break;
                        }
                    case GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE:
                        {
                            DrawGateNegativeTriangle(bDrawAtBottom, dx, dy, fXvalue);
                            DrawGatePostiveTriangle(bDrawAtBottom, dx, dy, fXvalue);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Builds the positive-side crossing triangle, used only in RF mode. It sits on the
        /// positive RF line, or at the fixed bottom Y in corrosion mode, and is stored in the
        /// gate's positive-triangle slot.
        /// </summary>
        private void DrawGatePostiveTriangle(bool bDrawAtBottom, float dx, float dy, float fXvalue)
        {
            Point[] arPoints = new Point[4];
            float fYvalue = 0;
            float fPoint = 0;

            if (bDrawAtBottom)
            {
                if (m_iyPrintOffset == 0)
                {
                    fYvalue = 260;
                }
                else
                {
                    fYvalue = 450;
                }
            }
            else
            {
                fYvalue = GetPosRfYPos();
            }

            // The gap is 10 for the 100% Y-axis scale and 12 otherwise. It is added after the Y is
            // chosen, so it applies to the fixed bottom position too.
            float dyy = m_setupData.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct ? 10 : 12;

            fYvalue += dyy;

            DrawOneTriangle(dx, dy, fXvalue, fYvalue, fPoint, arPoints, true);
        }

        /// <summary>
        /// Publishes a finished outline by copying it element by element into a new array in the
        /// movie info. The slot depends on the current gate number and the positive/negative flag.
        /// Every call replaces the previous array in that slot. Point is a value type, so later
        /// changes to arPoints do not reach the stored copy.
        /// </summary>
        private void DrawGatePoints(Point[] arPoints, bool bPositive)
        {
            if (arPoints == null)
            {
                return;
            }

            switch (this.m_gateData.m_eGateNumber)
            {
                case EGateNumber.GATE1:
                    {
                        if (bPositive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1Points = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gate1Points[i] = arPoints[i];
                            }
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate1NegPoints = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gate1NegPoints[i] = arPoints[i];
                            }
                        }
                        
                        break;
                    }
        
                case EGateNumber.GATE2:       
                    {
                        if (bPositive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2Points = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gate2Points[i] = arPoints[i];
                            }
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gate2NegPoints = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gate2NegPoints[i] = arPoints[i];
                            }
                        }
                        
                        break;
                    }

                case EGateNumber.IFGATE:
                    {
                        if (bPositive)
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfPoints = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gateIfPoints[i] = arPoints[i];
                            }
                        }
                        else
                        {
                            Global.gageMovieFile.m_MovieFileInfo.m_gateIfNegPoints = new System.Windows.Point[arPoints.Length];

                            for (int i = 0; i < arPoints.Length; i++)
                            {
                                Global.gageMovieFile.m_MovieFileInfo.m_gateIfNegPoints[i] = arPoints[i];
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Y of the line drawn at the top, one pixel under the grid's top edge: 56 on either
        /// layout.
        /// </summary>
        private float GetTopYValue()
        {
            float iTopY = m_iGateBegY+1; 
            return iTopY;
        }
        /// <summary>
        /// Screen Y of a normal-display gate level, measured up from the grid's bottom edge.
        /// Example: bottom 361 and a level of 155 pixels give 206.
        /// </summary>
        private float GetYPos()
        {
            return (float)m_iGateEndY - this.m_gateData.m_iYPos; 

        }
        /// <summary>
        /// Positive RF level, measured up from the RF centre line. Example: 55 + 155 − 77 = 133 for
        /// a 50% level on the default grid.
        /// </summary>
        private float GetPosRfYPos()
        {
            return m_iGateBegY + m_iGridRfHeight - this.m_gateData.m_iYPos;
        }

        /// <summary>
        /// Negative RF level, the mirror of GetPosRfYPos below the centre line. The same 50% level
        /// gives 55 + 155 + 77 = 287.
        /// </summary>
        private float GetNegRfYPos()
        {
           
            return m_iGateBegY + m_iGridRfHeight + this.m_gateData.m_iYPos;

        }
        /// <summary>
        /// Builds positive-style outlines: a 2-pixel bar whose ends turn up by 3 pixels, inset 4 dx
        /// from each corner. In RF mode a separate outline is built for each polarity line the gate
        /// uses. The IF gate in RF mode gets plain ticks instead of the inset shape.
        /// </summary>
        private void DrawPositiveGate(float dx, float dy, bool bDrawAtTop)
        {
            Point[] arPoints = new Point[7];
            float fXvalue = m_iLeft + dx * this.m_gateData.m_iXPos;
            float fYvalue = 0;
            // A width above 100000 points is replaced with 20 before any point is placed. This
            // writes back into the gate object.
            if (m_gateData.m_iWidth > 100000)
                m_gateData.m_iWidth = 20;


            if (bDrawAtTop)
            {
                fYvalue = GetTopYValue();
            }
            else
            {
                fYvalue = GetYPos();
            }

            switch (this.m_gateData.m_eGateNumber)
            {
                case EGateNumber.IFGATE:
                    {
                        if(!m_bRf)
                        {
                            arPoints[0] = new Point(fXvalue, fYvalue + 1);
                            arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 1);
                            arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3);
                            arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue - 1);
                            arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                            arPoints[5] = new Point(fXvalue, fYvalue - 3);
                            arPoints[6] = arPoints[0];

                            DrawGatePoints(arPoints, true);
                        }
                        else
                        {
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetPosRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[4] = new Point(fXvalue, fYvalue);
                                arPoints[5] = new Point(fXvalue, fYvalue - 3);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, true);
                            }
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetNegRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 3);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[4] = new Point(fXvalue, fYvalue);
                                arPoints[5] = new Point(fXvalue, fYvalue + 3);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, false);
                            }

                        }
                        break;
                    }
                default:
                    {

                        if (m_bRf)
                        {
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetPosRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue + 1);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 1);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue - 1);
                                arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                                arPoints[5] = new Point(fXvalue, fYvalue - 3);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, true);
                            }
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetNegRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue - 1);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 1);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 3);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue + 1);
                                arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue + 1);
                                arPoints[5] = new Point(fXvalue, fYvalue + 3);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, false);
                            }
                        }
                        else
                        {

                            arPoints[0] = new Point(fXvalue, fYvalue + 1);
                            arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 1);
                            arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3);
                            arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue - 1);
                            arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                            arPoints[5] = new Point(fXvalue, fYvalue - 3);
                            arPoints[6] = arPoints[0];

                            DrawGatePoints(arPoints, true);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds negative-style outlines, the mirror of the positive shape, with the end tabs
        /// pointing down. In RF mode it adds a line for each polarity the gate uses. dy is forced
        /// to 1 here, so the caller's amplitude scale has no effect on these shapes.
        /// </summary>
        private void DrawNegativeGate(float dx, float dy, bool bDrawAtTop)
        {
            Point[] arPoints = new Point[7];
            float fXvalue = m_iLeft + dx * this.m_gateData.m_iXPos;
            float fYvalue = 0;
            if (bDrawAtTop)
            {
                fYvalue = (int)GetTopYValue();
            }
            else
            {
                fYvalue = GetYPos();
            }
            dy = 1;

            switch (this.m_gateData.m_eGateNumber)
            {
                case EGateNumber.IFGATE:
                    {
                        if (!m_bRf)
                        {
                            
                            // Normal-display IF gate: a bar one pixel above the level, with end
                            // posts reaching 3 pixels below and the inner edge 4 dx in from each
                            // end.
                            arPoints[0] = new Point(fXvalue, fYvalue - dy);
                            arPoints[1] = new Point((fXvalue + dx * m_gateData.m_iWidth), fYvalue - dy);
                            arPoints[2] = new Point((fXvalue + dx * m_gateData.m_iWidth), fYvalue + 3 * dy);
                            arPoints[3] = new Point((fXvalue + dx * m_gateData.m_iWidth - 4 * dx), fYvalue + dy);
                            arPoints[4] = new Point((fXvalue + 4 * dx), fYvalue + dy);
                            arPoints[5] = new Point(fXvalue, fYvalue + 3 * dy);
                            arPoints[6] = arPoints[0];
                            DrawGatePoints(arPoints, true);
                        }
                        else
                        {
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetPosRfYPos();
                                }

                                // RF IF gate: a straight line with short ticks at both ends,
                                // pointing down on the positive line and up on the negative line.
                                arPoints[0] = new Point(fXvalue, fYvalue);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 3 * dy);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[4] = new Point(fXvalue, fYvalue);
                                arPoints[5] = new Point(fXvalue, fYvalue + 3 * dy);
                                arPoints[6] = arPoints[0];

                               
                                DrawGatePoints(arPoints, true);
                            }
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetNegRfYPos();
                                }


                                arPoints[0] = new Point(fXvalue, fYvalue);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3 * dy);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue);
                                arPoints[4] = new Point(fXvalue, fYvalue);
                                arPoints[5] = new Point(fXvalue, fYvalue - 3 * dy);
                                arPoints[6] = arPoints[0];

                               

                                DrawGatePoints(arPoints, false);
                            }
                        }
                        break;
                    }

                default:
                    {
                        if (m_bRf)
                        {
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetPosRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue - dy);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - dy);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 3 * dy);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue + dy);
                                arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue + dy);
                                arPoints[5] = new Point(fXvalue, fYvalue + 3 * dy);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, true);
                            }
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE
                                || this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                if (bDrawAtTop)
                                {
                                    fYvalue = (int)GetTopYValue();
                                }
                                else
                                {
                                    fYvalue = (int)GetNegRfYPos();
                                }

                                arPoints[0] = new Point(fXvalue, fYvalue + dy);
                                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + dy);
                                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3 * dy);
                                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue - dy);
                                arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue - dy);
                                arPoints[5] = new Point(fXvalue, fYvalue - 3 * dy);
                                arPoints[6] = arPoints[0];

                                DrawGatePoints(arPoints, false);
                            }
                        }
                        else
                        {

                            arPoints[0] = new Point(fXvalue, fYvalue - dy);
                            arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - dy);
                            arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 3 * dy);
                            arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue + dy);
                            arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue + dy);
                            arPoints[5] = new Point(fXvalue, fYvalue + 3 * dy);
                            arPoints[6] = arPoints[0];

                            DrawGatePoints(arPoints, true);
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// Builds one IF-gate outline for RF or normal display. At the top the Y is reset to the
        /// top line. For a positive gate not at the top, the Y is reset to the normal-display level
        /// line. A negative gate not at the top keeps the Y the caller passed. The result goes to
        /// the slot chosen by bPostiveFlag.
        /// </summary>
        private void DrawRFGate(float fXvalue, float fYvalue, float dx, float dy, bool bDrawAtTop, bool bPostiveGate,bool bPostiveFlag)
        {
            Point[] arPoints = null;

            if (bDrawAtTop)
            {
                fYvalue = (int)GetTopYValue();
            }
            else
            {
                if (bPostiveGate)
                {
                    fYvalue = (int)GetYPos();
                }
            }

            // The top form has nine points with end posts from y−1 to y+3. The other form is the
            // seven-point bar with raised, inset ends.
            if (bDrawAtTop)
            {
                arPoints = new Point[9];
                arPoints[0] = new Point(fXvalue, fYvalue + 3);
                arPoints[1] = new Point(fXvalue, fYvalue);
                arPoints[2] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue);
                arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 1);
                arPoints[5] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue);
                arPoints[6] = new Point(fXvalue, fYvalue);
                arPoints[7] = new Point(fXvalue, fYvalue - dy);
                arPoints[8] = arPoints[0];

                DrawGatePoints(arPoints, bPostiveFlag);
            }
            else
            {
                arPoints = new Point[7];
                arPoints[0] = new Point(fXvalue, fYvalue + 1);
                arPoints[1] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue + 1);
                arPoints[2] = new Point(fXvalue + dx * m_gateData.m_iWidth, fYvalue - 3);
                arPoints[3] = new Point(fXvalue + dx * m_gateData.m_iWidth - 4 * dx, fYvalue - 1);
                arPoints[4] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                arPoints[5] = new Point(fXvalue, fYvalue - 3);
                arPoints[6] = arPoints[0];

                DrawGatePoints(arPoints, bPostiveFlag);
            }

        }

        /// <summary>
        /// Maps the IF gate's polarity onto DrawRFGate. Only a positive polarity asks DrawRFGate to
        /// recompute the Y; negative and both keep the fYvalue given. The arPoints argument is not
        /// passed on, because DrawRFGate allocates its own array.
        /// </summary>
        private void DrawPositiveNegativeGateIF(Point[] arPoints, float fXvalue, float fYvalue, float dx, float dy, bool bDrawAtTop,bool bPostivie)
        {
           

           
                if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE)
                {

                    DrawRFGate(fXvalue, fYvalue, dx, dy, bDrawAtTop, true,bPostivie);

                }
                else if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE)
                {
                    DrawRFGate(fXvalue, fYvalue, dx, dy, bDrawAtTop, false,bPostivie);
                }
                else if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                {
                    DrawRFGate(fXvalue, fYvalue, dx, dy, bDrawAtTop, false, bPostivie);
                }


        }

        /// <summary>
        /// Builds the outline for gate 1 or gate 2 in normal display. Gate 2 at its level also gets
        /// the Y offset, or the print offset when no Y offset is set. The result is always stored
        /// in the positive slot.
        /// </summary>
        private void DrawPositiveNegativeGate1And2(Point[] arPoints, float fXvalue, float fYvalue, float dx, float dy, bool bDrawAtTop)
        {
            // The same oversized-width guard as in DrawPositiveGate; it must run before the width
            // is used for the corner points.
            if (m_gateData.m_iWidth > 100000)
                m_gateData.m_iWidth = 20;

            switch (this.m_gateData.m_eGateNumber)
            {
                case EGateNumber.GATE1:
                    {
                        if (bDrawAtTop)
                        {
                            fYvalue = (int)GetTopYValue();
                        }
                        else
                        {
                            fYvalue = (int)GetYPos();
                        }

                        break;
                    }
                case EGateNumber.GATE2:
                    {
                        if (bDrawAtTop)
                        {
                          
                            fYvalue = (int)GetTopYValue();
                        }
                        else
                        {
                            if (m_iyOffset > 0)
                            {
                                fYvalue = GetYPos()+m_iyOffset;
                            }
                            else
                            {
                                fYvalue = GetYPos()+m_iyPrintOffset;
                            }
                        }
                       

                        break;
                    }

            }

            // At the top, the bar runs from y−1 to y+1, with ends dropping to y+3 and bevels 3 dx
            // long.
            if (bDrawAtTop)
            {
                arPoints[0] = new Point(fXvalue, fYvalue + 3);
                arPoints[1] = new Point(fXvalue + 3 * dx, fYvalue + 1);
                arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 3) * dx, fYvalue + 1);
                arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 1);
                arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 3) * dx, fYvalue - 1);
                arPoints[6] = new Point(fXvalue + 3 * dx, fYvalue - 1);
                arPoints[7] = new Point(fXvalue, fYvalue - 1);
                arPoints[8] = arPoints[0];

               
            }
            else
            {
                // At the level, the bar is 2 pixels thick with end posts from y−3 to y+3 and 2 dx
                // bevels, so the gate reads as a long bracket.
                arPoints[0] = new Point(fXvalue, fYvalue + 3);
                arPoints[1] = new Point(fXvalue + 2 * dx, fYvalue + 1);
                arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue + 1);
                arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 3);
                arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue - 1);
                arPoints[6] = new Point(fXvalue + 2 * dx, fYvalue - 1);
                arPoints[7] = new Point(fXvalue, fYvalue - 3);
                arPoints[8] = arPoints[0];

            }

            DrawGatePoints(arPoints, true);
        }

        /// <summary>
        /// Fills arPoints[1..7] as an arrow-cursor shape whose tip is the anchor in arPoints[0],
        /// extending right and down: (8,0), (6,2), (10,6), (6,10), (2,6), (0,8) in dx/dy units,
        /// then back to the tip. The array must have at least eight elements.
        /// </summary>
        private void DrawPositiveNegativeGateQuadrant1(	Point[] arPoints,float	dx,	float	dy,	bool bflag)
        {
                           
            arPoints[1].X = arPoints[0].X + dx * 8;
			arPoints[1].Y = arPoints[0].Y;
			arPoints[2].X = arPoints[0].X + dx * 6;
			arPoints[2].Y = arPoints[0].Y + dy * 2;
			arPoints[3].X = arPoints[0].X + dx * 10;
			arPoints[3].Y = arPoints[0].Y + dy * 6;
			arPoints[4].X = arPoints[0].X + dx * 6;
			arPoints[4].Y = arPoints[0].Y + dy * 10;
			arPoints[5].X = arPoints[0].X + dx * 2;
			arPoints[5].Y = arPoints[0].Y + dy * 6;
			arPoints[6].X =  arPoints[0].X;	
			arPoints[6].Y =	arPoints[0].Y + dy * 8;
            arPoints[7].X = arPoints[0].X; 
			arPoints[7].Y = arPoints[0].Y;
            
            DrawGatePoints(arPoints, bflag);

        }

        /// <summary>
        /// Mirror of quadrant 1 about the anchor's horizontal: the arrow extends right and up.
        /// </summary>
        private void DrawPositiveNegativeGateQuadrant3(Point[] arPoints, float dx, float dy, bool bflag)
        {
            
            arPoints[1].X = arPoints[0].X + dx * 8;
            arPoints[1].Y = arPoints[0].Y;
            arPoints[2].X = arPoints[0].X + dx * 6;
            arPoints[2].Y = arPoints[0].Y - dy * 2;
            arPoints[3].X = arPoints[0].X + dx * 10;
            arPoints[3].Y = arPoints[0].Y - dy * 6;
            arPoints[4].X = arPoints[0].X + dx * 6;
            arPoints[4].Y = arPoints[0].Y - dy * 10;
            arPoints[5].X = arPoints[0].X + dx * 2;
            arPoints[5].Y = arPoints[0].Y - dy * 6;
            arPoints[6].X = arPoints[0].X;
            arPoints[6].Y = arPoints[0].Y - dy * 8;
            arPoints[7].X = arPoints[0].X;
            arPoints[7].Y = arPoints[0].Y;

            DrawGatePoints(arPoints, bflag);

        }

        /// <summary>
        /// The arrow extends left and down from the anchor, using the same offsets mirrored in X.
        /// </summary>
        private void DrawPositiveNegativeGateQuadrant2(Point[] arPoints, float dx, float dy, bool bflag)
        {
            
            arPoints[1].X = arPoints[0].X;
            arPoints[1].Y = arPoints[0].Y + dy * 8;
            arPoints[2].X = arPoints[0].X - dx * 2;
            arPoints[2].Y = arPoints[0].Y + dy * 6;
            arPoints[3].X = arPoints[0].X - dx * 6;
            arPoints[3].Y = arPoints[0].Y + dy * 10;
            arPoints[4].X = arPoints[0].X - dx * 10;
            arPoints[4].Y = arPoints[0].Y + dy * 6;
            arPoints[5].X = arPoints[0].X - dx * 6;
            arPoints[5].Y = arPoints[0].Y + dy * 2;
            arPoints[6].X = arPoints[0].X - dx * 8;
            arPoints[6].Y = arPoints[0].Y;
            arPoints[7].X = arPoints[0].X;
            arPoints[7].Y = arPoints[0].Y;

            DrawGatePoints(arPoints, bflag);

        }

        /// <summary>
        /// The arrow extends left and up from the anchor, mirrored in both axes from quadrant 1.
        /// </summary>
        private void DrawPositiveNegativeGateQuadrant4(Point[] arPoints, float dx, float dy, bool bflag)
        {
            
            arPoints[1].X = arPoints[0].X;
            arPoints[1].Y = arPoints[0].Y - dy * 8;
            arPoints[2].X = arPoints[0].X - dx * 2;
            arPoints[2].Y = arPoints[0].Y - dy * 6;
            arPoints[3].X = arPoints[0].X - dx * 6;
            arPoints[3].Y = arPoints[0].Y - dy * 10;
            arPoints[4].X = arPoints[0].X - dx * 10;
            arPoints[4].Y = arPoints[0].Y - dy * 6;
            arPoints[5].X = arPoints[0].X - dx * 6;
            arPoints[5].Y = arPoints[0].Y - dy * 2;
            arPoints[6].X = arPoints[0].X - dx * 8;
            arPoints[6].Y = arPoints[0].Y;
            arPoints[7].X = arPoints[0].X;
            arPoints[7].Y = arPoints[0].Y;

            DrawGatePoints(arPoints, bflag);

        }

        /// <summary>
        /// Builds RF outlines for gate 1 or gate 2. The negative line is built first and stored in
        /// the negative slot, then the positive line in the positive slot. A positive-and-negative
        /// gate passes both tests and gets both. arPoints is reused, which is safe because
        /// DrawGatePoints copies it each time.
        /// </summary>
        private void DrawPositiveNegativeRf(Point[] arPoints,float fXvalue,float fYvalue, float dx, float dy, bool bDrawAtTop)
        {
            GATE_POLARITY_TYPE ePolarityType = this.m_gateData.m_ePolarityType;
         
            if((ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE)
            || (ePolarityType ==GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE))
            {
                if (bDrawAtTop)
                {
                    fYvalue = (int)GetTopYValue();
                }
                else
                {
                    fYvalue = (int)GetNegRfYPos();
                }
                
                // The top form uses 4 dx bevels and a 4-pixel end drop. The level form uses 2 dx
                // bevels and 6-pixel end posts.
                if (bDrawAtTop)
                {
                    arPoints[0] = new Point(fXvalue, fYvalue + 3);
                    arPoints[1] = new Point(fXvalue + 4 * dx, fYvalue + 1);
                    arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 4) * dx, fYvalue + 1);
                    arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                    arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 1);
                    arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 4) * dx, fYvalue - 1);
                    arPoints[6] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                    arPoints[7] = new Point(fXvalue, fYvalue - 1);
                    arPoints[8] = arPoints[0];
                }
                else
                {
                    arPoints[0] = new Point(fXvalue, fYvalue + 3);
                    arPoints[1] = new Point(fXvalue + 2 * dx, fYvalue + 1);
                    arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue + 1);
                    arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                    arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 3);
                    arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue - 1);
                    arPoints[6] = new Point(fXvalue + 2 * dx, fYvalue - 1);
                    arPoints[7] = new Point(fXvalue, fYvalue - 3);
                    arPoints[8] = arPoints[0];

                }


                DrawGatePoints(arPoints, false);

            }

            ePolarityType = m_gateData.m_ePolarityType;

            if ( ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE
              || ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
            {
                if (bDrawAtTop)
                {
                    fYvalue = (int)GetTopYValue();
                }
                else
                {
                    fYvalue = (int)GetPosRfYPos();
                }
                
                if (bDrawAtTop)
                {
                    arPoints[0] = new Point(fXvalue, fYvalue + 3);
                    arPoints[1] = new Point(fXvalue + 4 * dx, fYvalue + 1);
                    arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 4) * dx, fYvalue + 1);
                    arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                    arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 1);
                    arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 4) * dx, fYvalue - 1);
                    arPoints[6] = new Point(fXvalue + 4 * dx, fYvalue - 1);
                    arPoints[7] = new Point(fXvalue, fYvalue - 1);
                    arPoints[8] = arPoints[0];
	

                    DrawGatePoints(arPoints, true);
                }
                else
                {
                    arPoints[0] = new Point(fXvalue, fYvalue + 3);
                    arPoints[1] = new Point(fXvalue + 2 * dx, fYvalue + 1);
                    arPoints[2] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue + 1);
                    arPoints[3] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue + 3);
                    arPoints[4] = new Point(fXvalue + m_gateData.m_iWidth * dx, fYvalue - 3);
                    arPoints[5] = new Point(fXvalue + (m_gateData.m_iWidth - 2) * dx, fYvalue - 1);
                    arPoints[6] = new Point(fXvalue + 2 * dx, fYvalue - 1);
                    arPoints[7] = new Point(fXvalue, fYvalue - 3);
                    arPoints[8] = arPoints[0];

                    DrawGatePoints(arPoints, true);
                }

            }

        }
        /// <summary>
        /// Main outline builder for every polarity except negative alone. It starts X from the gate
        /// start, clips a gate that begins left of the grid, and pulls X back before a known
        /// crossing. It then hands off by gate type and display mode. The initial Y equals GetYPos,
        /// and most branches below replace it.
        /// </summary>
        private void DrawPositiveNegativeGate(float dx, float dy, bool bDrawAtTop)
        {
            Point[] arPoints = new Point[9];
            float fYvalue = m_iGateEndY - this.m_gateData.m_iYPos;
            float fXvalue = m_iLeft + dx * this.m_gateData.m_iXPos;

            // A gate starting left of the origin is drawn from the margin, with its width
            // shortened by the hidden part. Example: 10 µs × 5 per µs = 50 points, and X −12
            // leaves 38.
            if(m_gateData.m_iXPos < 0)
            {
                m_gateData.m_iWidth = (int) (m_gateData.m_fWidth_us*m_gateData.m_fPixel) + m_gateData.m_iXPos;
                fXvalue = m_iLeft;
            }

            // If the gate start lies past a known crossing, the drawn X is pulled back to 5 pixels
            // before the sound path, taken to screen X as the gate start is.
            if (m_gateData.m_iXPos > m_gateData.m_iSoundpath && m_gateData.m_iSoundpath > 0)
            {
                // Example: left 25, dx 0.5, gate X 100 and sound path 80 give X 75 and a crossing
                // at 65. The difference is 10, so the drawn X becomes 60, 5 pixels before the
                // crossing.
                int diff = (int)fXvalue - (int)(m_iLeft + dx * m_gateData.m_iSoundpath);
                fXvalue = fXvalue - diff - 5;
            }
            

            switch (this.m_gateData.m_eGateNumber)
            {
                case EGateNumber.IFGATE:
                    {
                        // Both RF lines are worked out up front. Positive-and-negative makes two
                        // calls, one storing to the positive slot and one to the negative slot.
                        if (m_bRf)
                        {
                            float fYvaluePos = GetPosRfYPos();
                             float fYvalueNeg = GetNegRfYPos();
                        
                            if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE)
                            {
                                DrawPositiveNegativeGateIF(arPoints, fXvalue, fYvaluePos, dx, dy, bDrawAtTop, true);

                            }
                            else if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_NEGATIVE)
                            {
                                DrawPositiveNegativeGateIF(arPoints, fXvalue, fYvalueNeg, dx, dy, bDrawAtTop, false);
                            }
                            else if (this.m_gateData.m_ePolarityType == GATE_POLARITY_TYPE.GATE_POLARITY_POSITIVE_AND_NEGATIVE)
                            {
                                DrawPositiveNegativeGateIF(arPoints, fXvalue, fYvaluePos, dx, dy, bDrawAtTop, true);
                                DrawPositiveNegativeGateIF(arPoints, fXvalue, fYvalueNeg, dx, dy, bDrawAtTop, false);
                            }
                        }
                        else
                        {
                            float fYvalue1 = (int)GetYPos();
                            DrawPositiveNegativeGateIF(arPoints, fXvalue, fYvalue1, dx, dy, bDrawAtTop, true); 
                        }
                       
                        break;
                    }

                default:
                    {
                        // In wave-analysis mode no gate bar is drawn. Instead an arrow marker is
                        // placed at m_ptWaveAnalysis, and arPoints is swapped for an eight-element
                        // array to fit the quadrant shapes.
                        if (m_gateData.m_bWaveAnalysis)
                        {
                            fYvalue = (float)m_ptWaveAnalysis.Y;

                            // Half the wave area's screen height plus 10 marks the upper band.
                            // Example: 1.22 × 310 / 2 + 10 ≈ 199.
                            float	MaxYValue = (float)(dy * m_iyWave) / 2 + 10;
                            int	iXValue = (int)m_ptWaveAnalysis.X;
                            arPoints = new Point[8];
                            arPoints[0] = m_ptWaveAnalysis;
                            // Near the left (X below 137) the arrow extends right, otherwise left.
                            // In the upper band it extends down and is stored as positive; lower
                            // down it extends up and is stored as negative, so the arrow body
                            // stays on the grid.
                            if (iXValue < 137)
		                    {
                                if (fYvalue <= MaxYValue)
                                {
                                    DrawPositiveNegativeGateQuadrant1(arPoints, dx, dy, true);
                                }
                                else
                                {
                                    DrawPositiveNegativeGateQuadrant3(arPoints, dx, dy, false);
                                }
			                  
		                    }
                            else
		                    {
                                if (fYvalue <= MaxYValue)
                                {
                                    DrawPositiveNegativeGateQuadrant2(arPoints, dx, dy, true);
                                }
                                else
                                {
                                    DrawPositiveNegativeGateQuadrant4(arPoints, dx, dy, false);
                                }
		                    }
                        }
                        else
                        {
                            if (m_bRf)
                            {
                                DrawPositiveNegativeRf(arPoints, fXvalue, fYvalue, dx, dy, bDrawAtTop);
                            }
                            else
                            {
                                DrawPositiveNegativeGate1And2(arPoints, fXvalue, fYvalue, dx, dy, bDrawAtTop);

                            }
                        }
                        break;
                    }

            }

        }


        /// <summary>
        /// Returns the crossing switch that a given video block records for gate 1 or gate 2. Any
        /// other gate number gives OFF.
        /// </summary>
        private SWITCH setCrossing(cVideoFileBlock curVideoFileBlock, EGateNumber ecurGate)
		{
			switch (ecurGate)
			{
			case EGateNumber.GATE1:
				{
				return curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime.m_swGateCrossing;
				}

				case EGateNumber.GATE2:
				{
				return curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime.m_swGateCrossing;
			}
			default:
				{ 
				return SWITCH.OFF;
				}
			}
		}

		/// <summary>
		/// Screen pixels per µs for gate X positions, leaving 12% headroom past the range. Example:
		/// grid width 448 and range 100 µs give 448 / 112 = 4. UpdateGates uses a different scale,
		/// waveform points with 10% headroom, for m_fPixel.
		/// </summary>
		private float  GetGatePixel()
		{
			float	fSubDiv;

	
			fSubDiv = ((1.0f * m_setupData.m_iWaveformGridWidth) / (m_setupData.m_fRange_us*1.12f));
			
			return fSubDiv;			
		}

		/// <summary>
		/// Sizes the current gate from its set width alone, with no crossing cut-off. It stores the
		/// result as both the original and the current width.
		/// </summary>
		private	void	SetRegularWidth()		
		{
			float	fDelay;
			float	fRange;
			float	fWaveformWidth;
			float	fUsableWaveFormWidth;
			float	fStart;
			float	fWidth;
				
			fDelay = m_setupData.m_fDelay_us;
			fRange = m_setupData.m_fRange_us;
			fWaveformWidth = 1.0f * m_setupData.m_iWaveformGridWidth;
			fUsableWaveFormWidth = fWaveformWidth - fWaveformWidth / 11;
			fStart = m_gateData.m_fStart_us;
			fWidth = m_gateData.m_fWidth_us;

			// Only ten elevenths of the grid width count for the full range. Example: grid width
			// 440 gives 400 usable pixels, and 25 µs of a 100 µs range then gives 100. The result
			// truncates.
			m_gateData.m_iWidthOriginal = (int)(m_gateData.m_fWidth_us/fRange*fUsableWaveFormWidth);
			m_gateData.m_iWidth = m_gateData.m_iWidthOriginal;
		}

		/// <summary>
		/// Trims the current gate's width at this record's crossing and records the cut-off length
		/// for SetGateMinDepth. In this class only SetAdjWidth writes m_iCutOffLen. A gate sized by
		/// SetRegularWidth keeps the cut-off from its last pass through here.
		/// </summary>
		private	void	SetAdjWidth()
		{
	
			m_gateData.m_iCutOffLen = 0;
			if (m_gateRealTimeData.m_swGateCrossing == SWITCH.ON)
            {
				// Example: start 10 µs, crossing at 14 µs, m_fPixel 5 gives a cut-off of 20. With
				// a 12 µs width, the original is 60 and the drawn width 40. A crossing before the
				// start makes the cut-off negative and widens the gate.
				m_gateData.m_iCutOffLen = (int)((m_gateRealTimeData.m_fGateSoundPath_us - m_gateData.m_fStart_us) * m_fPixel);
			}
			else
			{
				m_gateData.m_iCutOffLen = 0;
			}
			
			int	iOrgWidth = (int)(m_gateData.m_fWidth_us * m_fPixel);	

			
			// With no cut-off, only the original width is recorded. m_iWidth keeps the tracking
			// length that SetSouthPath just copied in.
			if (m_gateData.m_iCutOffLen == 0)
			{
				m_gateData.m_iOrgWidth = iOrgWidth;
			}
			else
			{
				m_gateData.m_iOrgWidth = iOrgWidth;
				m_gateData.m_iWidth = m_gateData.m_iOrgWidth - m_gateData.m_iCutOffLen;
			}			

		}

		/// <summary>
		/// Chooses between the plain width and the crossing-trimmed width from the gate's track
		/// type, the IF run switch and zoom. SetCurrentGate runs it after SetSouthPath, so every
		/// branch here replaces the tracking length, except SetAdjWidth with no cut-off. A track
		/// type not listed here leaves that length in place.
		/// </summary>
		private	void	SetGateWidth()
		{
			GATE_TRACK_TYPE eType = m_gateData.m_eTrackType;

            switch (eType)
            {
                case GATE_TRACK_TYPE.GATE_TRACK_OFF:
                    {
                        if (m_gateData.m_eGateNumber != EGateNumber.IFGATE)
                        {
                            SetRegularWidth();
                        }
                        else
                        {
                            if (m_setupData.m_swGateIfRun == SWITCH.OFF)
                            {
                                SetRegularWidth();
                            }
                            else
                            {
                                SetAdjWidth();
                            }
                        }

                        break;
                    }

                case GATE_TRACK_TYPE.GATE_TRACK_GATE1:
                    {
                        SetRegularWidth();
                        break;
                    }
                // For IF tracking, the crossing trim applies only with the IF run off and zoom on.
                // In every other IF-tracking case the plain width is used.
                case GATE_TRACK_TYPE.GATE_TRACK_GATEIF:
                    {
                        if (this.m_setupData.m_swGateIfRun == SWITCH.OFF)
                        {
                            if (this.m_setupData.m_swZoom == SWITCH.ON)
                            {
                                SetAdjWidth();
                            }
                            else
                            {
                                SetRegularWidth();
                            }
                        }
                        else
                        {
                            SetRegularWidth();
                        }
                        break;
                    }

                case GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON:
                    {
                        SetRegularWidth();
                        break;
                    }
                case GATE_TRACK_TYPE.GATE_IF_RUNOFF:
                    {
                        SetRegularWidth();
                        break;
                    }
                case GATE_TRACK_TYPE.GATE_IF_RUNON:
                    {
                        if (m_gateData.m_eGateNumber != EGateNumber.IFGATE)
                        {
                            SetRegularWidth();
                        }
                        else
                        {
                            SetAdjWidth();
                        }
                        break;
                    }

            }       
		}

		/// <summary>
		/// Computes the current gate's sound path in grid points, truncated to int, with the
		/// routine that fits its gate number. It then copies the tracking length into the width.
		/// That length is stale when the routine did not compute a tracking shift.
		/// </summary>
		private	void	SetSouthPath(EGateNumber eCurGate)	
		{
            switch (eCurGate)
            {
                case EGateNumber.GATE1:
                    {
                        m_gateData.m_iSoundpath = (int)ComputeGate1TrackingData(ref m_gateTrack);
                        m_gateData.m_iWidth = m_gateTrack.length;
                        break;
                    }

                case EGateNumber.GATE2:
                    {
                        m_gateData.m_iSoundpath = (int)ComputeGate2TrackingData(ref m_gateTrack);
                        m_gateData.m_iWidth = m_gateTrack.length;
                        break;
                    }
                
                case EGateNumber.IFGATE:
                    {
                        m_gateData.m_iSoundpath = (int)ComputeGateIfRunMode(ref m_gateTrack);
                        m_gateData.m_iWidth = m_gateTrack.length;
                        break;
                    }
            }
            
		}

		/// <summary>
		/// Converts the level percentage to a pixel height above the grid bottom, or above the RF
		/// centre line in RF mode. Example: 40% of 310 gives 124 in normal display, and 40% of 155
		/// gives 62 in RF.
		/// </summary>
		private	void	SetGateYPos()	
		{			
			if (m_setupData.m_eRectifyType != RECTIFY_TYPE.RECTIFY_RF)
			{		
				m_gateData.m_iYPos = (int)(m_iGridHeight * (m_gateData.m_iLevel_pct / 100.0f));
				return;
			}
			m_gateData.m_iYPos = (int)(m_iGridRfHeight * (m_gateData.m_iLevel_pct / 100.0f));
		}
		
		/// <summary>
		/// Stores a numeric code for the alarm type: 3 for off, 0 positive, 1 negative, 2 minimum
		/// depth. Any other alarm value leaves m_iPolarity as it was.
		/// </summary>
		private	void	SetAlarmType()	
		{
			GATE_ALARM_TYPE	eAlarmType = m_gateData.m_eAlarmType;

            switch (eAlarmType)
            {
                case GATE_ALARM_TYPE.GATE_ALARM_OFF:
                    {
                        m_gateData.m_iPolarity = 3;
                        break;
                    }
                case GATE_ALARM_TYPE.GATE_ALARM_POSITIVE:
                    {
                        m_gateData.m_iPolarity = 0;
                        break;
                    }
                case GATE_ALARM_TYPE.GATE_ALARM_NEGATIVE:
                    {
                        m_gateData.m_iPolarity = 1;
                        break;
                    }
                case GATE_ALARM_TYPE.GATE_ALARM_MIN_DEPTH:
                    {
                        m_gateData.m_iPolarity = 2;
                        break;
                    }
            }
		}
		
		/// <summary>
		/// For a minimum-depth alarm, places the marker at the gate start X plus the alarm's
		/// distance past the start, less any crossing cut-off. Example: X 40, alarm 15 µs, start 10
		/// µs, m_fPixel 5, cut-off 20 gives 40 + 25 − 20 = 45. A negative result becomes 0.
		/// </summary>
		private	void	SetGateMinDepth()	
		{
	

			if (m_gateData.m_eAlarmType  == GATE_ALARM_TYPE.GATE_ALARM_MIN_DEPTH)
			{
				float fDiffer = m_gateData.m_fMinDepthAlarm_us - m_gateData.m_fStart_us;

				float	x = m_gateData.m_iXPos + fDiffer * m_fPixel - m_gateData.m_iCutOffLen;

				if (x < 0)
				{
					x = 0;
				}

				m_gateData.m_iMinDepth = (int)x;			
			}
		}
	
		/// <summary>
		/// Makes eCurGate the gate that every later helper works on, then fills in its derived
		/// values. Any gate number other than 1 or 2 selects the IF gate. The order matters: the
		/// width step sets the cut-off that the minimum-depth step subtracts. The minimum-depth
		/// step also reads m_iXPos, which the tracking adjustment set earlier.
		/// </summary>
		private	void	SetCurrentGate(EGateNumber eCurGate)
		{
			if (eCurGate == EGateNumber.GATE1)
			{
				m_gateData = m_gate1Data;
				m_gateRealTimeData = m_gate1RealTimeData;
			}
			else if (eCurGate == EGateNumber.GATE2)
			{
				m_gateData = m_gate2Data;
				m_gateRealTimeData = m_gate2RealTimeData;
			}
			else
			{
				m_gateData = m_gateIfData;
				m_gateRealTimeData = m_gateIfRealTimeData;
			}
			m_gateData.m_eGateNumber = eCurGate;

			SetSouthPath(eCurGate);

			SetGateWidth();

			SetGateMinDepth();

			SetGateYPos();

			SetAlarmType();
		}
    
		/// <summary>
		/// Converts an absolute time to a grid X, treating any time at or before the delay as 0.
		/// Example: 12 µs, delay 2 µs, 4 pixels per µs gives 40; 1 µs gives 0.
		/// </summary>
		private	void	SetStartPos(float fPos, float fDelay, float fPixel , cGateData cGate)
		{
			float fStart = 0;

			if ((fPos - fDelay) > 0)
			{
				fStart = (fPos - fDelay);
			}

			cGate.m_iXPos = (int)(fStart * fPixel);
			
		}

        /// <summary>
        /// Same clamped conversion as SetStartPos, but it writes the result into the gate's
        /// minimum-depth X.
        /// </summary>
        private void SetMinDepth(float fPos, float fDelay, float fPixel, cGateData cGate)
        {
            float fStart = 0;

            if ((fPos - fDelay) > 0)
            {
                fStart = (fPos - fDelay);
            }

            cGate.m_iMinDepth = (int)(fStart * fPixel);

            if (cGate.m_iMinDepth < 0)
                cGate.m_iMinDepth = 0;

        }
		/// <summary>
		/// Clamps a pixel X first to the display's horizontal limits and then to the gate's own
		/// span, taken from its set start and width at m_fPixel. Each rule returns at once. Example
		/// with limits 23..488, m_fPixel 10 and a 5 µs gate starting at 5 µs: 10 becomes 24, 30
		/// becomes 50, and 200 becomes 99.
		/// </summary>
		private void KeepInsideDisplayScreen(ref float fPos, cGateData gateData)
		{
			if (fPos < m_iGateBegX)
			{
				fPos = m_iGateBegX + 1;
				return;
			}

			if (fPos >= m_iGateEndX)
			{
				fPos = m_iGateEndX - 1;
				return;
			}

			if (fPos >= m_iGateEndX)
			{
				fPos = m_iGateEndX - 1;
				return;
			}

			float  fStart = (gateData.m_fStart_us * m_fPixel);
			float  fEnd = fStart + (gateData.m_fWidth_us * m_fPixel);					

			if (fPos < fStart)
			{
				fPos = (int) fStart;
				return;
			}

			if (fPos > fEnd)
			{
                fPos = (int)fEnd - 1;
				return;
			}
		}
	
		/// <summary>
		/// Works out the pixel shift a tracking gate needs, along with its span, and records them
		/// in gateTrack. It returns the shift, or 0 without touching gateTrack when fTrack is zero.
		/// fTrack1 holds the negated IF position while the IF run is on, for the gate-1-via-IF
		/// case.
		/// </summary>
		private	float	ComputeGateTrackingData_drv_(cGateData gateData, ref RtGateTrackInfo_t gateTrack, float fTrack)
		{
			float fX0 = 0;
            float fTrack1 = 0;

            // Let's handle the case using the if gate run.

            if ((this.m_gateIfData != null) && (m_gateIfData.m_swStatus == SWITCH.ON)
                && (m_setupData.m_swGateIfRun == SWITCH.ON))
			{
				float gateIfRealPos = m_gateIfRealTimeData.m_fGateSoundPath_us;

				float gateIfOrgPos = m_gateIfData.m_fStart_us;
				
				if (gateIfRealPos >= 0)
				{
					fTrack1 = -gateIfRealPos;
				}
				else
				{
					fTrack1 = -gateIfOrgPos;
				}
			}



			if (fTrack != 0)
			{
                // The shifted start and end times of the gate, relative to the delay. Only the
                // start ends up in gateTrack, truncated and floored at 0.
                float dreal = gateData.m_fStart_us + fTrack - m_setupData.m_fDelay_us;
                float dreal1 = gateData.m_fStart_us + fTrack + gateData.m_fWidth_us - m_setupData.m_fDelay_us;

				float fTmpStart =(float)(dreal * m_fPixel);
				float fTmpEnd = (float)(dreal1 * m_fPixel);

				int iStart = (int)fTmpStart;
				int iEnd = (int)fTmpEnd;

				if (iStart < 0)
					iStart = 0;

				KeepInsideDisplayScreen(ref fTmpStart, gateData);
				KeepInsideDisplayScreen(ref fTmpEnd, gateData);

				float fOldStart = (float)(gateData.m_fStart_us * m_fPixel);

				// The start terms cancel, so the length is the gate width in points, truncated.
				// Example: 3 µs at 10 per µs gives 30.
				int	iLength =(int)( gateData.m_fStart_us * m_fPixel + gateData.m_fWidth_us * m_fPixel - fOldStart);
                // Example: m_fPixel 10, fTrack 20, delay 2 gives a shift of 180. In the IF-run
                // case with an IF position of 6, it is 10 × (20 − 6) = 140.
                float fDelayFix = m_fPixel * (fTrack - m_setupData.m_fDelay_us);

                // adjust delay afterward for fDelayFix if in 
                if (gateData.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON
                   && m_gateIfData.m_swStatus == SWITCH.ON && m_setupData.m_swGateIfRun == SWITCH.ON)
                {
                    // With gate-1-via-IF tracking in the IF run, the shift is taken from the IF
                    // position (fTrack1 is its negative), not from the delay.
                    fDelayFix = m_fPixel * (fTrack + fTrack1);
                }


                fX0 = fDelayFix;

                gateTrack.delta_x0 = (int)fX0;
                gateTrack.length = iLength;
                gateTrack.start = iStart;
			}

            return fX0;
		}

		/// <summary>
		/// Sound path in points for a gate without tracking. It reads the current gate through
		/// m_gateRealTimeData, not its arguments. It returns 0 when that gate has no crossing. With
		/// the corrosion gage on, the corrosion sound path is used. With the IF run on, the result
		/// is measured from the IF echo.
		/// </summary>
		private	int	ComputeNoTrack(cMeasGateRealTime gateRealTimeData, cGateData GateData)
		{
            float fTrack = 0;

            if ((this.m_gateIfData != null) && (m_gateIfData.m_swStatus == SWITCH.ON)
                && (m_setupData.m_swGateIfRun == SWITCH.ON))
			{
				float gatIfDataPos = m_gateIfRealTimeData.m_fGateSoundPath_us;
				float gateIfOrgPos = m_gateIfData.m_fStart_us;
				
				if (gatIfDataPos >= 0)
				{
					fTrack = -gatIfDataPos;
				}
				else
				{
					fTrack = -gateIfOrgPos;
				}
			}


			if (!(m_gateRealTimeData.m_swGateCrossing == SWITCH.ON))
			{
				return 0;
			}

			float x;
			if (this.m_setupData.m_swCorrosionGage == SWITCH.ON)
			{
				x = m_gateRealTimeData.m_fGateSoundPath_Corrosion_us;
			}
			else
			{
				x = m_gateRealTimeData.m_fGateSoundPath_us;
			}
            // Example: path 20 µs, delay 2, m_fPixel 5 gives 90. With the IF run on and the IF
            // echo at 6 µs, it gives (20 − 2 − 6) × 5 = 60.
            x = x - this.m_setupData.m_fDelay_us;
            x = x + fTrack;

			int iReturn = ((int)(x * m_fPixel));
			
			return iReturn;
		}

		/// <summary>
		/// Gate 1's sound path in points. Without tracking this is ComputeNoTrack's value. With
		/// tracking it is the shift from ComputeGateTrackingData_drv_. It also sets
		/// m_bGate1DrawTriangle: the final test makes the flag true exactly when the result is
		/// nonzero, whatever the earlier branches set.
		/// </summary>
		private	float	ComputeGate1TrackingData(ref RtGateTrackInfo_t gateTrack)
		{
	
			float fRval = 0;

			float fTrack = 0;
			
			float gate1RealPos = m_gate1RealTimeData.m_fGateSoundPath_us;

			float gate1OrgPos = m_setupData.m_Gate1Data.m_fStart_us;

            if ((this.m_gateIfData != null) && (m_gateIfData.m_swStatus == SWITCH.ON)
                && (m_setupData.m_swGateIfRun == SWITCH.ON))
			{
				float gatIfDataPos = m_gateIfRealTimeData.m_fGateSoundPath_us;

				float gateIfOrgPos = m_gateIfData.m_fStart_us;
				
				if (gatIfDataPos >= 0)
				{
					fTrack = -gatIfDataPos;
				}
				else
				{
					fTrack = -gateIfOrgPos;
				}
			}

			if (m_setupData.m_Gate1Data.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_OFF)
			{
				fRval = ComputeNoTrack(m_gate1RealTimeData, m_gate1Data);
			}
			else
			{			
                gate1RealPos    = m_gate1RealTimeData.m_fGateSoundPath_us;
                if (this.m_setupData.m_swCorrosionGage == SWITCH.ON)
                {
                    gate1RealPos = this.m_gate1RealTimeData.m_fGateSoundPath_Corrosion_us;
                }
				
				float fValue = 0;

                // Only IF tracking yields a value to shift by. Gate-1 and gate-1-via-IF tracking
                // leave fValue at 0, so they return 0 and clear the flag.
                switch (m_setupData.m_Gate1Data.m_eTrackType)
                {
                    case GATE_TRACK_TYPE.GATE_TRACK_GATE1:
                        {
                            break;
                        }

                    case GATE_TRACK_TYPE.GATE_TRACK_GATEIF:
                        {

                            fValue = gate1OrgPos;

                            if (gate1RealPos > 0)
                            {
                                fValue = gate1RealPos;
                                

                            }
                            


                            // With the IF run on, the value becomes gate 1's non-corrosion path
                            // measured from the IF echo. Example: 20 + (−6) − 2 = 12.
                            if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
                            {
                                fValue = m_gate1RealTimeData.m_fGateSoundPath_us + fTrack - m_setupData.m_fDelay_us;
                            }
                           
                            break;
                        }

                    case GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON:
                        {
                            break;
                        }
                }
					
				if (fValue > 0)
				{
                    fRval = ComputeGateTrackingData_drv_(m_setupData.m_Gate1Data, ref gateTrack, fValue);
				
					// The save fields record the grid width and left limit next to each computed
					// tracking shift.
					gateTrack.save_length = m_iGridWidth;
				
					gateTrack.save_x0 = m_iGateBegX;     

                    Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle = true;
				}
                else
                {
                    Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle = false;
                }
			}
            if (fRval == 0)
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle = false;
            }
            else
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGate1DrawTriangle = true;
            }
			return fRval;
		}


		/// <summary>
		/// Gate 2's sound path in points, following the same pattern as gate 1 but with all three
		/// tracking types. m_bGate2DrawTriangle becomes true only for a positive result. A negative
		/// shift still counts as computed here, because the test below is != 0.
		/// </summary>
		private	float	ComputeGate2TrackingData(ref RtGateTrackInfo_t gateTrack)
		{
			float	fRval = 0;

			float	fTrack = 0;

			float gate1RealPos = m_gate1RealTimeData.m_fGateSoundPath_us;

			float gate1OrgPos = m_setupData.m_Gate1Data.m_fStart_us;

			float gateIfOrginalPos = 0;

			float gateIfRealPos =0;

			// IF values start from zero and are read only when the setup has an IF gate.
			if (m_setupData.m_GateifData  != null)
			{
				  gateIfOrginalPos = m_setupData.m_GateifData.m_fStart_us;
				  gateIfRealPos = m_gateIfRealTimeData.m_fGateSoundPath_us;
			}

			GATE_TRACK_TYPE eType = m_setupData.m_Gate2Data.m_eTrackType;

            if ((this.m_gateIfData != null) && (m_gateIfData.m_swStatus == SWITCH.ON)
                && (m_setupData.m_swGateIfRun == SWITCH.ON))
			{
				float gatIfDataPos = m_gateIfRealTimeData.m_fGateSoundPath_us;

				float gateIfOrgPos = m_gateIfData.m_fStart_us;
				
				if (gatIfDataPos >= 0)
				{
					fTrack = -gatIfDataPos;
				}
				else
				{
					fTrack = -gateIfOrgPos;
				}
			}


			if (eType == GATE_TRACK_TYPE.GATE_TRACK_OFF)
			{
				fRval = ComputeNoTrack(m_gate2RealTimeData, m_gate2Data);

				

			}
			else
			{			
				// gateIfRealPos keeps the IF crossing read above; with the corrosion gage on it takes
				// the IF gate's corrosion sound path.
				if (m_gateIfRealTimeData != null && this.m_setupData.m_swCorrosionGage == SWITCH.ON)
				{
					gateIfRealPos = m_gateIfRealTimeData.m_fGateSoundPath_Corrosion_us;
				}			
				
				float	fValue = 0;

				// For gate-1 tracking, gate 2's own measured sound path is used as the shift
				// value.
				if (eType == GATE_TRACK_TYPE.GATE_TRACK_GATE1)
				{
					fValue = m_gate2RealTimeData.m_fGateSoundPath_us;
				}
				else if ((m_gateIfData != null) && (eType == GATE_TRACK_TYPE.GATE_TRACK_GATEIF))
				{
					fValue = gateIfOrginalPos;

					if (gateIfRealPos > 0)
					{
						fValue = gateIfRealPos;
					}
					
					// For IF tracking, the value ends as gate 2's own sound path, measured from
					// the IF echo and delay when the IF run is on, and unchanged otherwise.
					if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
					{
						fValue = m_gate2RealTimeData.m_fGateSoundPath_us + fTrack - m_setupData.m_fDelay_us;	
					}
					else
					{
						fValue = m_gate2RealTimeData.m_fGateSoundPath_us;
					}
				}
                else if ((m_gateIfData != null) && (eType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON))
                {
                    // Same chain as AdjustGate2XPos: gate 1's start, or its echo when one was
                    // measured. The IF offset is added without an echo and taken off again while
                    // the IF run is on.
                    fValue = m_gateIfRealTimeData.m_fGateSoundPath_us;
                    fValue = gate1OrgPos;

                    float iCutOffLen = gateIfOrginalPos;
                    if (gateIfRealPos >= 0)
                    {
                        iCutOffLen = gateIfRealPos;
                    }

                    if (gate1RealPos > 0)
                    {
                        fValue = gate1RealPos;
                    }
                    else
                    {
                        fValue += iCutOffLen;    
                    }

                    if (this.m_setupData.m_swGateIfRun == SWITCH.ON)
                    {
                        fValue -= iCutOffLen;
                    }
                }

				if (fValue != 0)
				{
					fRval = ComputeGateTrackingData_drv_(m_setupData.m_Gate2Data, ref gateTrack, fValue );
       
					gateTrack.save_length = m_iGridWidth;

					gateTrack.save_x0 = m_iGateBegX;     
				}
			}

            if (fRval > 0)
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGate2DrawTriangle = true;
            }
            else
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGate2DrawTriangle = false;

            }

			return fRval;
		}
		
		
		/// <summary>
		/// The IF gate's sound path in points. With the IF run on, its own echo (or set start)
		/// becomes a negative track, and ComputeGateTrackingData_drv_ turns that into a shift. With
		/// the IF run off, the crossing is used as measured.
		/// </summary>
		private	float	ComputeGateIfRunMode(ref RtGateTrackInfo_t gateTrack)
		{		
			float	fRval = 0;	

			float	fTrack = 0;
			
			if (m_setupData.m_swGateIfRun == SWITCH.ON)
			{
				float fGateifPos = m_gateIfRealTimeData.m_fGateSoundPath_us;
                if (m_setupData.m_swCorrosionGage == SWITCH.ON)
                {
                    fGateifPos = m_gateIfRealTimeData.m_fGateSoundPath_Corrosion_us;
                }

				float fGateifOrgPos = m_setupData.m_GateifData.m_fStart_us;

				// An IF echo of 0 or more is used, and the set start is used otherwise. Example:
				// echo 6 µs, delay 2, m_fPixel 5 gives fTrack −6 and a returned shift of 5 × (−6 −
				// 2) = −40.
				if (fGateifPos >=0)
				{
					fTrack -= fGateifPos;
				}
				else
				{
					fTrack -= fGateifOrgPos;
				}

                if (fTrack != 0)
				{
					fRval = ComputeGateTrackingData_drv_(m_setupData.m_GateifData, ref gateTrack, fTrack);

					gateTrack.save_length = m_iGridWidth;

					gateTrack.save_x0 = m_iGateBegX;    
				}
			}
			else
			{
				fRval = ComputeNoTrack(m_gateIfRealTimeData, m_gateIfData);
			}
            
            // The IF triangle is hidden only when the IF gate recorded no sound path (negative)
            // and the result is not positive.
            if(m_gateIfRealTimeData.m_fGateSoundPath_us < 0 && fRval <=0)
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGateIfDrawTriangle = false;
            }
            else
            {
                Global.gageMovieFile.m_MovieFileInfo.m_bGateIfDrawTriangle = true;
            }

            return fRval;										
		}

		/// <summary>
		/// Computes all gate shapes for record iCurGageMovieRec and publishes them to the movie
		/// info. It does nothing for a movie with no video blocks. The index must be within the
		/// block list, since it is used without a range check.
		/// </summary>
		public	void	UpdateGates(int iCurGageMovieRec)
		{			
	        if (Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList.Count == 0)
            {
                return;
            }
			
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;
			
			// Number of recorded waveform points. It feeds dx in DrawGate and the m_fPixel scale
			// below.
			m_iWaveformWidth = Global.GetWaveFormNumPT();


			m_iCurGageMovieRec = iCurGageMovieRec;

			float iWidth = Global.GetWaveFormNumPT();

            // Waveform points per µs, with 10% headroom past the range. Example: 1100 points over
            // 100 µs gives 10. Sound paths, widths and tracking shifts all use this scale.
            m_fPixel = iWidth / (m_setupData.m_fRange_us * 1.1f);
			
			m_curVideoFileBlock = (cVideoFileBlock) Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec];

			// The setup's gate objects are used directly, so the adjustments below persist in the
			// setup.
			m_gate1Data = m_setupData.m_Gate1Data;
			m_gate2Data = m_setupData.m_Gate2Data;
			m_gateIfData = m_setupData.m_GateifData;
			
			m_gate1RealTimeData =  m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime;
			m_gate2RealTimeData =  m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime;
			m_gateIfRealTimeData = m_curVideoFileBlock.m_ResultsData.m_MeasGateifRealTime;

	
			// Each gate's own pixel scale is grid-based (GetGatePixel) and is used only for start
			// X positions.
			m_gate1Data.m_fPixel = GetGatePixel();

			m_gate2Data.m_fPixel = GetGatePixel();
			// A setup without an IF gate leaves it out, whatever IF results the records carry.
			if (m_gateIfData != null && m_gateIfRealTimeData != null)
			{
				m_gateIfData.m_fPixel = GetGatePixel();
			}

			
			// Start positions must be settled before SetCurrentGate, which reads m_iXPos for the
			// minimum depth and crossing.
			AdjustGate1And2XPosBasedOnGateTracking();
			

			// Gate 1 is processed every frame. Gate 2 and the IF gate follow only when switched
			// on, and each uses the same SetCurrentGate-then-DrawGate pair.
			SetCurrentGate(EGateNumber.GATE1);

			DrawGate();

			if (m_gate2Data.m_swStatus == SWITCH.ON)
			{
				SetCurrentGate(EGateNumber.GATE2);

				DrawGate();
			}

            if (m_gateIfData != null && m_gateIfData.m_swStatus == SWITCH.ON)
            {
                SetCurrentGate(EGateNumber.IFGATE);

                DrawGate();
            }
		
		}
        
        // Fields
        public struct RtConfigGate_t
        {
            public float fStart_us;
            public float fWidth_us;
            public short level_percent;
            public GATE_ALARM_TYPE alarmType;
            public SWITCH bStatus;
            public float fMindepthAlarm_us;
        }

        /// <summary>
        /// Result of one tracking computation, in grid points: start and length of the shifted
        /// gate, and the shift itself in delta_x0. The save fields hold the grid width and left
        /// limit recorded with it.
        /// </summary>
        public struct RtGateTrackInfo_t
        {
            public int save_x0;
            public int save_length;

            public int start;
            public int length;
            public int delta_x0;

            public int iMinDepthAlarm_x0;

        }

       

        /// <summary>
        /// Multiplies the points-to-screen factor dx; at 1 the wave area maps one-to-one onto its
        /// width.
        /// </summary>
        private int m_iScale = 1;
        private int m_iWaveformWidth;
        private System.Windows.Controls.Image	m_WfImage;
        /// <summary>
        /// Screen X of the wave area's left edge; every gate X is added to it after scaling by dx.
        /// </summary>
        private int	m_iLeft = 25;
        /// <summary>
        /// Full amplitude scale; dy divides the grid height by it.
        /// </summary>
        private float	m_fYMaxPixelHeight = 255.0f;
        private int	m_iCurGageMovieRec;

		private cSetupData      m_setupData;
		private cOptData        m_optData;
        /// <summary>
        /// The gate that SetCurrentGate selected. All drawing and sizing helpers read and write it.
        /// </summary>
        private cGateData       m_gateData;

		public  cGateData       m_gateIfData;
    	
		public  cGateData       m_gate1Data;
		public  cGateData       m_gate2Data;

		/// <summary>
		/// Measured results for the selected gate in the current record, set together with
		/// m_gateData.
		/// </summary>
		public  cMeasGateRealTime m_gateRealTimeData;
        public  cMeasGateRealTime m_gate1RealTimeData;
        public  cMeasGateRealTime m_gate2RealTimeData;
        public  cMeasGateRealTime m_gateIfRealTimeData;
        
       
		
        private int m_ixWave;
        private int m_iyWave;
        private bool m_bRf;

        private int m_iyPrintOffset;
        private int m_iyOffset;

		private Point	m_ptWaveAnalysis;

        /// <summary>
        /// Scratch tracking record shared by all gates in turn.
        /// </summary>
        private RtGateTrackInfo_t	m_gateTrack;
        /// <summary>
        /// Waveform points per µs, set by UpdateGates.
        /// </summary>
        private float	m_fPixel;

	
        private cVideoFileBlock m_curVideoFileBlock;
		/// <summary>
		/// Grid sizes in pixels, set by init: full height for normal levels, half height for RF
		/// levels.
		/// </summary>
		private int	m_iGridWidth;
		private	int	m_iGridHeight;
		private	int	m_iGridRfHeight;
				
        /// <summary>
        /// Grid edges in screen pixels: the Y pair gives the top and bottom lines, the X pair the
        /// limits used by KeepInsideDisplayScreen.
        /// </summary>
        private int m_iGateEndY;
		private int	m_iGateBegY;
		private	int	m_iGateBegX;
		private int m_iGateEndX;
    }
}
