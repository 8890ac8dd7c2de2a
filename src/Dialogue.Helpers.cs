using UnityEngine;

public partial class Dialogue {
	// Dialogue is made with new and has no GameObject of its own. What it changes in GameScript it
	// sends to the main camera, which carries GameScript, as PlayerController does.

	GameScript Game()
	{
		return Camera.main.GetComponent<GameScript>();
	}

	string N()
	{
		return Game().Name();
	}

	string TN()
	{
		return Game().TownName();
	}

	string SN()
	{
		return MenuScript.strangerName;
	}

	string Title()
	{
		return MenuScript.title;
	}

	string TownNameUppercase()
	{
		return TN().ToUpper();
	}

	/// <summary>
	/// Moves the villager being talked to on to the next story stage.
	/// </summary>
	void LVLUP()
	{
		GameScript.townsfolkLevel[curTownsfolk]++;
	}

	void RomanceLVLUP()
	{
		GameScript.townsfolkRomanceLevel[curTownsfolk]++;
	}

	/// <summary>
	/// Sets the stage the villager reaches tomorrow; ResetDialogueLevels applies it at the new day
	/// if it is higher than the stage then.
	/// </summary>
	void STL(int level)
	{
		GameScript.townsfolkTomorrowLevel[curTownsfolk] = level;
	}

	void Unlock(int id)
	{
		Camera.main.SendMessage("Unlock", id);
	}

	/// <summary>
	/// s names GameScript's portrait method, for example "LilithUpset".
	/// </summary>
	void Portrait(string s)
	{
		Camera.main.SendMessage(s);
	}

	void ResetPortrait()
	{
		Camera.main.SendMessage("ResetPortrait");
	}

	void ResetPortrait(int a)
	{
		Camera.main.SendMessage("ResetPortrait2", a);
	}

	void PortraitBlush()
	{
		Camera.main.SendMessage("PortraitBlush");
	}

	void PortraitCry()
	{
		Camera.main.SendMessage("PortraitCry");
	}

	void GiveItem(int id, int q)
	{
		Camera.main.SendMessage("AddItemMsg", new int[] { id, q });
	}

	/// <summary>
	/// A small gift that fits the giver: Wadsworth gives something from the coast, Hamilton
	/// casino coins, Toad a shroom, and Olivia and Fiona fruit for the trip.
	/// </summary>
	void GiveRandomItem(string name)
	{
		switch (name)
		{
		case "Wadsworth":
			GiveItem(Random.Range(284, 287), 1);
			break;
		case "Hamilton":
			GiveItem(280, Random.Range(1, 4));
			break;
		case "Toad":
			GiveItem(245, 1);
			break;
		case "Olivia":
		case "Fiona":
			GiveItem(Random.Range(120, 123), Random.Range(1, 3));
			break;
		}
	}

	void GobbyReward()
	{
		Camera.main.SendMessage("GobbyReward");
	}

	void AddDewdrops(int a)
	{
		Camera.main.SendMessage("AddDewdrops", a);
	}

	int[] GetUpgradeLevelAndRemainder(int exp)
	{
		return Game().GetUpgradeLevelAndRemainder(exp);
	}
}
