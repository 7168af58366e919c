/*
 * Plain holder of probe geometry, velocities, frequency and near-field distance, with no logic;
 * every field starts at zero.
 */
namespace GageViewMovie
{
  public class CProbeParameters
  {
    public float m_fDiameter;
    public float m_fSideA;
    public float m_fSideB;
    public float m_fAngle;
    public float m_fWedgeVelocity;
    public float m_fDelayVelocity;
    public float m_fFrequency;
    public float m_fNearFieldDistance;

    public CProbeParameters()
    { 
    
    }
  }
}
