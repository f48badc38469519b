/*
 * Destroys its object DestroyTimer seconds after Start, which reads the timer once, so set it
 * before Start runs.
 */
using UnityEngine;

public class Destroy_Object : MonoBehaviour
{
   public float DestroyTimer = 2f;


   void Start ()
   {
      Destroy (gameObject, DestroyTimer);
   }


   void Update ()
   {
	
   }


   //- Collision
   void OnCollisionEnter2D ( Collision2D collision )
   {
   }


   //- Trigger
   void OnTriggerEnter2D ( Collider2D collision )
   {
   }
}
