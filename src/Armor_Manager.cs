/*
 * Tracks hits on one armor piece and swaps its sprite through three damage stages before breaking
 * it off. Awake looks up durability by the exact object name and picks the sprite folder. Update
 * compares ImpactCounter, which this class only reads, against that durability each frame. Past
 * it, ReactivateCollider re-enables the parent's other colliders, spawns falling debris and
 * destroys the piece. Copies carry Unity's "(Clone)" name suffix and skip both Awake and Update.
 */
using UnityEngine;
using System;
using System.Linq;

public class Armor_Manager : MonoBehaviour
{

   /// <summary>
   /// Each original piece sets this in Awake, so it holds whichever piece woke last.
   /// </summary>
   public static Armor_Manager Instance;
   private float Durability;
   public float ImpactCounter = 1f;
   string SpritePath = string.Empty;


   //----------------------------------------------------
   //----------------------------------------------------


   void Awake ()
   {
      //Ignorar si es un ARMOR_DEBRIS
      if ( gameObject.name.Contains("(Clone)") )
      { return; }

      Armor_Manager.Instance = this;

      // The name must be an exact key such as "Chest_Protection_B" (durability 4); any other name
      // makes the dictionary indexer throw.
      Durability = Game_Manager.ArmorDurability[gameObject.name];

      // A name matching none of these leaves SpritePath empty.
      if ( gameObject.name.Contains("Brain_Protection") )
      { SpritePath = "Brain_Protection"; }
      if ( gameObject.name.Contains("Chest_Protection") )
      { SpritePath = "Chest_Protection"; }
      if ( gameObject.name.Contains("L_R_Arm_Protection") )
      { SpritePath = "L_R_Arm_Protection"; }
      if ( gameObject.name.Contains("L_R_Foot_Protection") )
      { SpritePath = "L_R_Foot_Protection"; }
      if ( gameObject.name.Contains("L_R_Hand_Protection") )
      { SpritePath = "L_R_Hand_Protection"; }
   }


   //----------------------------------------------------
   
   
   void Start ()
   {
	   
   }


   //----------------------------------------------------
	

   void Update ()
   {
      //Ignorar si es un ARMOR_DEBRIS
      if ( gameObject.name.Contains("(Clone)") )
      { return; }



      //----------------------------------------------------


      //Cambio de Sprite-Material
      if ( ImpactCounter >= Durability / 2 && ImpactCounter < Durability && gameObject.GetComponent<SpriteRenderer>().sprite.name == gameObject.name + "_0" )
      {
         //Sobre-escribir Sprite B
         gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Zombies_Items/" + SpritePath + "/" + gameObject.name + "_1");
      }


      //----------------------------------------------------


      else if ( ImpactCounter == Durability && gameObject.GetComponent<SpriteRenderer>().sprite.name == gameObject.name + "_1" )
      {
         //Sobre-escribir Sprite C
         gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Zombies_Items/" + SpritePath + "/" + gameObject.name + "_2");
      }


      //----------------------------------------------------


      if ( ImpactCounter > Durability )
      {
         // With durability 4, a counter of 2 or 3 shows sprite _1, exactly 4 shows _2, and 5
         // breaks the piece off; each swap also needs the previous stage's sprite.
         ReactivateCollider();
      }
   }


   //----------------------------------------------------
   //----------------------------------------------------


   void ReactivateCollider()
   {
      Transform parent = gameObject.transform.parent;
      Collider2D[] Colliders = parent.GetComponentsInChildren<Collider2D>();
      for (int i = 0; i < Colliders.Length; i++)
      {
         // GetComponentsInChildren without arguments skips inactive objects, so only active
         // colliders are switched on.
         if ( Colliders[i].tag.Contains("Armor") == false
         ) {  Colliders[i].enabled = true;  }
      }


      //----------------------------------------------------


      GameObject ArmorDebris =
         Instantiate(
            gameObject, gameObject.transform.position, gameObject.transform.rotation
        );
      // With no collider and no running Armor_Manager, the debris takes no hits and never repeats
      // this break-off.
      ArmorDebris.GetComponent<Collider2D>().enabled = false;
      ArmorDebris.GetComponent<Armor_Manager>().enabled = false;
      ArmorDebris.GetComponent<Animation>().enabled = true;
      // Uses the original's name, not the copy's "(Clone)" name, so the path finds the last damage
      // sprite.
      ArmorDebris.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Zombies_Items/" + SpritePath + "/" + gameObject.name + "_2");
      // The Rigidbody2D makes the debris fall under physics until Destroy_Object removes it.
      ArmorDebris.AddComponent<Rigidbody2D>();
      ArmorDebris.AddComponent<Destroy_Object>();
      ArmorDebris.AddComponent<Destroy_Object>().DestroyTimer = 1f;


      //----------------------------------------------------


      Destroy(gameObject);
   }
}
