/*
 * Eases a camera in each LateUpdate toward a goal point. The goal is the target transform's
 * position plus an offset, or the stored TargetPosition when no target is set. When a bounds box
 * is assigned, the goal's x is shifted so the left and right edges of the view stay inside the box
 * at the box's depth; y is not clamped. The goal is then pulled back along the camera's forward
 * axis by Distance before the easing step.
 */
using UnityEngine;

namespace SharedEngine
{
    public class CameraScroll : MonoBehaviour {
        [SerializeField]
        float m_springiness = 4.0f;
        [SerializeField]
        float m_distance = 30.0f;
        [SerializeField]
        Vector3 m_offset = Vector3.zero;

        Transform m_target;
        [SerializeField]
        BoxCollider cameraBounds;

        [SerializeField]
        Vector3 targetPosition = Vector3.zero;
        
        public Transform Target
        {
            set { m_target = value; }
            get { return m_target; }
        }

        public Vector3 TargetPosition
        {
            set { targetPosition = value; }
            get { return targetPosition; }
        }

        public BoxCollider Bounds
        {
            set { cameraBounds = value; }
            get { return cameraBounds; }
        }

        public float Distance
        {
            set { m_distance = value; }
            get { return m_distance; }
        }

        /// <summary>
        /// Jumps straight to the goal with no easing and no Distance pull-back; later LateUpdate
        /// calls ease on from there.
        /// </summary>
        public void SetTargetAtOnce(Transform target)
        {
            Target = target;
            transform.position = GetGoalPosition();
        }

        private Vector3 GetGoalPosition()
        {
            Vector3 position = Vector3.zero;
            
            //if the target is null, then transform target's position to this object's position.
            if (null == m_target)                 
                position = targetPosition;
            else
                position = m_target.position + m_offset;

            if (null != cameraBounds)
            { 
                // The camera is moved to the goal for a moment so the viewport corners are
                // measured from there, then it is put back below.
                Vector3 originCameraPosition = transform.position;
                transform.position = position;

                float distance = Mathf.Abs(cameraBounds.transform.position.z - transform.position.z);
                Vector3 maxCameraNearPosition = camera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, distance));
                Vector3 minCameraNearPosition = camera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, distance));
                
                // Worked case: box max.x 10 and a view right edge at 12 give min(0, -2) = -2,
                // which moves the goal 2 to the left; the min side can only push right.
                float cameraMaxX = Mathf.Min(0.0f, cameraBounds.bounds.max.x - maxCameraNearPosition.x);
                float cameraMinX = Mathf.Max(0.0f, cameraBounds.bounds.min.x - minCameraNearPosition.x);

                transform.position = originCameraPosition;

                position.x = position.x + cameraMinX + cameraMaxX;            
            }

            return position;
        }

        void Start() {
            targetPosition = transform.position; 
        }

        void LateUpdate() {      
            Vector3 position = GetGoalPosition();
            position -= transform.forward * m_distance;
            position = Vector3.Lerp(transform.position, position, Time.deltaTime * m_springiness);
            transform.position = position;
        }
    }
}
