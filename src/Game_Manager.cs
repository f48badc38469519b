/*
 * Holds global game data in static fields: per-armor durability, string and price tables, the
 * current game mode, and coin and zombie-point counters for player and enemy. The static
 * constructor fills the tables and sets the defaults once, before first use, and Armor_Manager
 * reads ArmorDurability by object name. GetGameObjectPath builds a slash-separated hierarchy path
 * from a transform.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Game_Manager
{
   /// <summary>
   /// Within each body part durability rises by 1 per letter from 3, so Brain_Protection_A is 3 and
   /// Brain_Protection_F is 8.
   /// </summary>
   public static Dictionary<string,float> ArmorDurability;
   /// <summary>
   /// Same 22 armor names as ArmorDurability, each mapped to a string key.
   /// </summary>
   public static Dictionary<string,string> ArmorMaterialSd;
   /// <summary>
   /// Within each body part each letter adds 1000, starting at 5000 for Brain, 3000 for Chest and
   /// 2000 for arms, feet and hands.
   /// </summary>
   public static Dictionary<string,float> ArmorPrice;


   public static string CurrentGameMode;
   /// <summary>
   /// All counters start at zero in the static constructor and, being static, keep their values for
   /// the whole run.
   /// </summary>
   public static int PlayerCoins;
   public static int PlayerZombiePoints;
   public static int PlayerZombiePoints_1;
   public static int PlayerZombiePoints_2;
   public static int EnemyZombiePoints;
   public static int EnemyZombiePoints_1;
   public static int EnemyZombiePoints_2;


   //----------------------------------------------------
   //----------------------------------------------------


   //Static Constructor
   static Game_Manager()
   {
      // The static constructor runs once before any member is first used, so Armor_Manager.Awake
      // finds these tables filled; keys must match scene object names exactly.
      ArmorDurability =
         new Dictionary<string,float>
      {
         { "Brain_Protection_A", 3.0f },
         { "Brain_Protection_B", 4.0f },
         { "Brain_Protection_C", 5.0f },
         { "Brain_Protection_D", 6.0f },
         { "Brain_Protection_E", 7.0f },
         { "Brain_Protection_F", 8.0f },

         { "Chest_Protection_A", 3.0f },
         { "Chest_Protection_B", 4.0f },
         { "Chest_Protection_C", 5.0f },
         { "Chest_Protection_D", 6.0f },
         { "Chest_Protection_E", 7.0f },

         { "L_R_Arm_Protection_A", 3.0f },
         { "L_R_Arm_Protection_B", 4.0f },
         { "L_R_Arm_Protection_C", 5.0f },
         { "L_R_Arm_Protection_D", 6.0f },

         { "L_R_Foot_Protection_A", 3.0f },
         { "L_R_Foot_Protection_B", 4.0f },
         { "L_R_Foot_Protection_C", 5.0f },
         { "L_R_Foot_Protection_D", 6.0f },

         { "L_R_Hand_Protection_A", 3.0f },
         { "L_R_Hand_Protection_B", 4.0f },
         { "L_R_Hand_Protection_C", 5.0f },
      };


      //----------------------------------------------------


      ArmorMaterialSd =
         new Dictionary<string,string>
      {
         { "Brain_Protection_A", "Armor_Material_C_Sd" },
         { "Brain_Protection_B", "Armor_Material_C_Sd" },
         { "Brain_Protection_C", "Armor_Material_A_Sd" },
         { "Brain_Protection_D", "Armor_Material_C_Sd" },
         { "Brain_Protection_E", "Armor_Material_A_Sd" },
         { "Brain_Protection_F", "Armor_Material_A_Sd" },

         { "Chest_Protection_A", "Armor_Material_B_Sd" },
         { "Chest_Protection_B", "Armor_Material_A_Sd" },
         { "Chest_Protection_C", "Armor_Material_C_Sd" },
         { "Chest_Protection_D", "Armor_Material_A_Sd" },
         { "Chest_Protection_E", "Armor_Material_A_Sd" },

         { "L_R_Arm_Protection_A", "Armor_Material_A_Sd" },
         { "L_R_Arm_Protection_B", "Armor_Material_A_Sd" },
         { "L_R_Arm_Protection_C", "Armor_Material_A_Sd" },
         { "L_R_Arm_Protection_D", "Armor_Material_A_Sd" },

         { "L_R_Foot_Protection_A", "Armor_Material_A_Sd" },
         { "L_R_Foot_Protection_B", "Armor_Material_A_Sd" },
         { "L_R_Foot_Protection_C", "Armor_Material_A_Sd" },
         { "L_R_Foot_Protection_D", "Armor_Material_A_Sd" },

         { "L_R_Hand_Protection_A", "Armor_Material_B_Sd" },
         { "L_R_Hand_Protection_B", "Armor_Material_B_Sd" },
         { "L_R_Hand_Protection_C", "Armor_Material_B_Sd" },
      };


      //----------------------------------------------------


      ArmorPrice =
         new Dictionary<string,float>
      {
         { "Brain_Protection_A", 5000f },
         { "Brain_Protection_B", 6000f },
         { "Brain_Protection_C", 7000f },
         { "Brain_Protection_D", 8000f },
         { "Brain_Protection_E", 9000f },
         { "Brain_Protection_F", 10000f },

         { "Chest_Protection_A", 3000f },
         { "Chest_Protection_B", 4000f },
         { "Chest_Protection_C", 5000f },
         { "Chest_Protection_D", 6000f },
         { "Chest_Protection_E", 7000f },

         { "L_R_Arm_Protection_A", 2000f },
         { "L_R_Arm_Protection_B", 3000f },
         { "L_R_Arm_Protection_C", 4000f },
         { "L_R_Arm_Protection_D", 5000f },

         { "L_R_Foot_Protection_A", 2000f },
         { "L_R_Foot_Protection_B", 3000f },
         { "L_R_Foot_Protection_C", 4000f },
         { "L_R_Foot_Protection_D", 5000f },

         { "L_R_Hand_Protection_A", 2000f },
         { "L_R_Hand_Protection_B", 3000f },
         { "L_R_Hand_Protection_C", 4000f },
      };


      //----------------------------------------------------


      //Set defaulted value
      CurrentGameMode = "Football_Deathmatch";

      PlayerCoins = 0;
      PlayerZombiePoints = 0;
      PlayerZombiePoints_1 = 0;
      PlayerZombiePoints_2 = 0;

      EnemyZombiePoints = 0;
      EnemyZombiePoints_1 = 0;
      EnemyZombiePoints_2 = 0;
   }


   //----------------------------------------------------
   //----------------------------------------------------


   public static string GetGameObjectPath (Transform transform)
   {
      // Walks up to the root, prepending each ancestor's name: Head under Body under Zombie gives
      // "Zombie/Body/Head".
      string path = transform.name;
      while( transform.parent != null )
      {
          // Only the local parameter is reassigned; the caller's reference is unchanged.
          transform = transform.parent;
          path = transform.name + "/" + path;
      }

      // A root object yields just its own name.
      return path;
   }


   //----------------------------------------------------
}
