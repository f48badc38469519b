/*
 * Checks armour wear on a hand-built scene: as the impact counter rises the plate swaps sprites,
 * then breaks off into timed debris and uncovers what it protected. A second test checks the
 * slash-joined object path helper. Each test begins with Host.Reset() because the scene and the
 * printed lines are shared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArmorTests
{
	[Fact]
	public void ArmorWearsThroughItsSpritesThenBreaksIntoDebrisAndUncoversTheBody()
	{
		Host.Reset();
		// Loading scene 9 runs this callback. It builds a body holding an eye and a helmet, both
		// with colliders off, and a chest plate on sprite _0 with a collider, a disabled animation
		// and the armour script.
		Host.Register(9, () =>
		{
			GameObject body = new GameObject("Body");
			GameObject eye = new GameObject("L_Eye");
			eye.transform.parent = body.transform;
			eye.AddComponent<Collider2D>().enabled = false;
			GameObject helmet = new GameObject("Brain_Protection_A");
			helmet.tag = "Armor_Player";
			helmet.transform.parent = body.transform;
			helmet.AddComponent<Collider2D>().enabled = false;
			GameObject chest = new GameObject("Chest_Protection_B");
			chest.tag = "Armor_Player";
			chest.transform.parent = body.transform;
			chest.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Chest_Protection_B_0");
			chest.AddComponent<Collider2D>();
			chest.AddComponent<Animation>().enabled = false;
			chest.AddComponent<Armor_Manager>();
		});
		Host.Load(9);
		GameObject piece = GameObject.Find("Body/Chest_Protection_B");
		Armor_Manager armor = piece.GetComponent<Armor_Manager>();

		// Counter 2 gives sprite _1 and counter 4 gives _2. Each step runs a 0.02 s frame so the
		// new counter takes effect.
		armor.ImpactCounter = 2;
		Host.Run(0.02f);
		Assert.Equal("Chest_Protection_B_1", piece.GetComponent<SpriteRenderer>().sprite.name);
		armor.ImpactCounter = 4;
		Host.Run(0.02f);
		Assert.Equal("Chest_Protection_B_2", piece.GetComponent<SpriteRenderer>().sprite.name);

		// At 5 the plate breaks and leaves the body. The eye's collider turns on while the
		// helmet's stays off. An unparented clone keeps sprite _2 with a rigidbody, its animation
		// on, and its collider and script off.
		armor.ImpactCounter = 5;
		Host.Run(0.02f);
		Assert.Null(GameObject.Find("Body/Chest_Protection_B"));
		Assert.True(GameObject.Find("L_Eye").GetComponent<Collider2D>().enabled);
		Assert.False(GameObject.Find("Brain_Protection_A").GetComponent<Collider2D>().enabled);
		GameObject debris = GameObject.Find("Chest_Protection_B(Clone)");
		Assert.Null(debris.transform.parent);
		Assert.False(debris.GetComponent<Collider2D>().enabled);
		Assert.False(debris.GetComponent<Armor_Manager>().enabled);
		Assert.True(debris.GetComponent<Animation>().enabled);
		Assert.Equal("Chest_Protection_B_2", debris.GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(debris.GetComponent<Rigidbody2D>());
		Assert.Equal(2, debris.transform.GetComponentsInChildren<Destroy_Object>().Length);

		// The debris survives 0.9 s after the break and is gone by 1.1 s.
		Host.Run(0.9f);
		Assert.NotNull(GameObject.Find("Chest_Protection_B(Clone)"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Chest_Protection_B(Clone)"));
		Assert.DoesNotContain(Host.Lines, line => line.StartsWith("exception"));
	}

	[Fact]
	public void GameObjectPathJoinsTheNamesFromTheRootDown()
	{
		Host.Reset();
		GameObject zombie = new GameObject("Zombie");
		GameObject arm = new GameObject("Arm");
		arm.transform.parent = zombie.transform;
		GameObject hand = new GameObject("Hand");
		hand.transform.parent = arm.transform;

		Assert.Equal("Zombie/Arm/Hand", Game_Manager.GetGameObjectPath(hand.transform));
	}
}
