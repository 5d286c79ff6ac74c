/*
 * Records the state of one touch: the finger id, the begin, previous and current positions, a
 * movement delta, three rays, the Touchable hit at begin and at end, and whether a drag has
 * started. Every property is a plain setter and getter, so all values, Delta included, are written
 * by the caller; nothing here computes them. Reset puts every field back to its initial value so
 * one instance can be reused for the next touch.
 */
using UnityEngine;

namespace SharedEngine.Input
{
    public class TouchResult
    {
        /// <summary>
        /// -1 marks that no finger is assigned; Reset restores it.
        /// </summary>
        int m_fingerId = -1;

        Vector3 m_beginPos      = Vector3.zero;
        Vector3 m_previousPos   = Vector3.zero;
        Vector3 m_currentPos    = Vector3.zero;
        Vector3 m_deltaPos      = Vector3.zero;

        /// <summary>
        /// Zero origin and zero direction, the same value Reset writes.
        /// </summary>
        Ray m_beginRay      = new Ray(Vector3.zero, Vector3.zero);
        Ray m_endRay        = new Ray(Vector3.zero, Vector3.zero);
        Ray m_currentRay    = new Ray(Vector3.zero, Vector3.zero);

        /// <summary>
        /// Null at first and after Reset.
        /// </summary>
        Touchable m_beginTouchable  = null;
        Touchable m_endTouchable    = null;

        bool m_isDragStart  = false;    

        #region Properties

        public int FingerID
        {
            set { m_fingerId = value; }
            get { return m_fingerId; }
        }

        public Touchable Begin
        {
            set { m_beginTouchable = value; }
            get { return m_beginTouchable; }
        }

        public Touchable End
        {
            set { m_endTouchable = value; }
            get { return m_endTouchable; }
        }

        public Vector3 BeginPos
        {
            set { m_beginPos = value; }
            get { return m_beginPos; }
        }

        public Vector3 PreviousPos
        {
            set { m_previousPos = value; }
            get { return m_previousPos; }        
        }

        public Vector3 CurrentPos
        {
            set { m_currentPos = value; }
            get { return m_currentPos; }
        }

        public Vector3 Delta
        {
            set { m_deltaPos = value; }
            get { return m_deltaPos; }
        }

        public bool IsDragStart
        {
            set { m_isDragStart = value; }
            get { return m_isDragStart; }
        }

        public Ray BeginRay
        {
            set { m_beginRay = value; }
            get { return m_beginRay; }
        }

        public Ray EndRay
        {
            set { m_endRay = value; }
            get { return m_endRay; }
        }

        public Ray CurrentRay
        {
            set { m_currentRay = value; }
            get { return m_currentRay; }
        }

        #endregion     

        /// <summary>
        /// Must match the field initialisers above; a field left out here would carry over into the
        /// next touch.
        /// </summary>
        public void Reset()
        {
            m_fingerId      = -1;
            m_beginPos      = Vector3.zero;
            m_previousPos   = Vector3.zero;
            m_currentPos    = Vector3.zero;
            m_deltaPos      = Vector3.zero;

            m_beginRay      = new Ray(Vector3.zero, Vector3.zero);
            m_endRay        = new Ray(Vector3.zero, Vector3.zero);
            m_currentRay    = new Ray(Vector3.zero, Vector3.zero);

            m_beginTouchable = null;
            m_endTouchable   = null;

            m_isDragStart   = false;
        }
    }
}
