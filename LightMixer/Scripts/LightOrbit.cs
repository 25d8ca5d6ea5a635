/*
 * Moves the object in an orbit around its parent's position about the world Y axis at Speed
 * degrees per second, and keeps it facing the parent. The object needs a parent transform.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class LightOrbit : MonoBehaviour
    {
		#region Fields

        [SerializeField]
        public Vector3 RotateAround;

        [SerializeField]
        public float Speed;	
		#endregion
		
		#region Methods

        // Use this for initialization
        private void Start()
        {
        }


        public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Quaternion angle)
        {
            // Takes the offset from the pivot, rotates it, and adds the pivot back.
            return angle * (point - pivot) + pivot;
        }


        // Update is called once per frame
        private void Update()
        {
            this.transform.position = RotatePointAroundPivot(transform.position, transform.parent.position, Quaternion.Euler(0, this.Speed * Time.deltaTime, 0));
            this.transform.LookAt(transform.parent.position);
        }
		
		#endregion
    }
}
