/*
 * Private lookup helpers on the partial GameScript class convert between display names and integer
 * codes. Two methods map a name string to a number, and the others map a number to display text:
 * item names, plurals, card monster names and card hints. None of them reads or writes a field, so
 * they can be called in any order. GetItemNamePlural is the only one that calls another
 * (GetItemName) and then adjusts its result. Each method starts from a default (0 or string.Empty)
 * and returns it when the input matches no case.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Maps a placeable's display name to a fixed integer code through one string switch, where
	/// each case sets the value and breaks. Codes come in blocks by kind: ground 0–2, trees 40s,
	/// stumps and deposits 60s, crops 80s, houses 120s, buildings 160s, yard objects 200s, statues
	/// 220s, and furniture and decor from 320 up.
	/// </summary>
	private int GetDiscoverLevel(string name)
	{
		// Default result. An unmatched name and "Dirt Road" both return 0, so a caller cannot tell
		// them apart by the value alone.
		int value = 0;
		// A C# string switch compares names exactly and case-sensitively. "dirt road" or a name
		// with a trailing space falls to the default 0. A null name matches no case and also
		// yields 0.
		switch(name)
		{		
		case "Dirt Road": value = 0; break;
				case "Tilled Soil": value = 1; break;
				case "Cobblestone Road": value = 2; break;
				// Tree codes run 40–49 in the same order as the fruit ids 120–129 in GetItemName:
				// "Slimeapple Tree" is 40 here and item 120 is "Slimeapple", a fixed offset of 80.
				case "Slimeapple Tree": value = 40; break;
				case "Plumberry Tree": value = 41; break;
				case "Peachot Tree": value = 42; break;
				case "Goldenbell Tree": value = 43; break;
				case "Sourpuck Tree": value = 44; break;
				case "Goop Tree": value = 45; break;
				case "Papayapa Tree": value = 46; break;
				case "Crescent Tree": value = 47; break;
				case "Ghost Tree": value = 48; break;
				case "Perfect Tree": value = 49; break;
				// Stumps take 60–62 and ore deposits take 63–65, sharing one block of codes.
				case "Tree Stump": value = 60; break;
				case "Magic Stump": value = 61; break;
				case "Golden Stump": value = 62; break;
				case "Stone Deposit": value = 63; break;
				case "Magicite Deposit": value = 64; break;
				case "Orichalcum Deposit": value = 65; break;
				// Crop codes 80–89 follow the order of the crop item ids 140–149 in GetItemName:
				// "Carrot" is 80 here and 140 there, an offset of 60.
				case "Carrot": value = 80; break;
				case "Cabbage": value = 81; break;
				case "Potato": value = 82; break;
				case "Corn": value = 83; break;
				case "Motato": value = 84; break;
				case "Eggplant": value = 85; break;
				case "Onion": value = 86; break;
				case "Kacoomba": value = 87; break;
				case "Bloccoli": value = 88; break;
				case "Golden Carrot": value = 89; break;
				// House codes are GetHouseNum's numbers plus 120. For example, "My House" gives
				// 120 here and 0 there, and "Stranger's House" gives 133 here and 13 there.
				case "My House": value = 120; break;
				case "Willow's House": value = 121; break;
				case "Dalton's House": value = 122; break;
				case "Dudley's House": value = 123; break;
				case "Laura's House": value = 124; break;
				case "Bubsy's House": value = 125; break;
				case "Ash's House": value = 126; break;
				case "Lilith's House": value = 127; break;
				case "Zana's House": value = 128; break;
				case "Terric's House": value = 129; break;
				case "Mel's House": value = 130; break;
				case "Maximilian's House": value = 131; break;
				case "Iris's House": value = 132; break;
				case "Stranger's House": value = 133; break;
				// Building codes are GetHouseNum's numbers plus 140. For example, "Tavern" gives
				// 160 here and 20 there, and "Sheep Pasture" gives 175 here and 35 there. The four
				// names GetHouseNum maps to 40–43 have no case in this switch, so they return 0
				// here.
				case "Tavern": value = 160; break;
				case "Museum": value = 161; break;
				case "Lumber Mill": value = 162; break;
				case "My Office": value = 163; break;
				case "Marketplace": value = 164; break;
				case "General Shop": value = 165; break;
				case "Quarry": value = 166; break;
				case "Smelter": value = 167; break;
				case "Air Balloon Platform": value = 168; break;
				case "Coffee Shop": value = 169; break;
				case "Town Square": value = 170; break;
				case "Decor Shop": value = 171; break;
				case "Chicken Pasture": value = 172; break;
				case "Cow Pasture": value = 173; break;
				case "Pig Pasture": value = 174; break;
				case "Sheep Pasture": value = 175; break;
				// Fences take 200–204, and the following single objects continue in order up to
				// 214. Statues then restart at 220.
				case "Wood Fence": value = 200; break;
				case "Magic Fence": value = 201; break;
				case "Golden Fence": value = 202; break;
				case "Dark Fence": value = 203; break;
				case "Picket Fence": value = 204; break;
				case "Mailbox": value = 205; break;
				case "Well": value = 206; break;
				case "Calendar": value = 207; break;
				case "Quest Board": value = 208; break;
				case "Dew Orb": value = 209; break;
				case "Alm Totem": value = 210; break;
				case "Leif Totem": value = 211; break;
				case "Moonstone": value = 212; break;
				case "Sunstone": value = 213; break;
				case "White Lodestone": value = 214; break;
				case "Clover Statue": value = 220; break;
				case "Fossil Statue": value = 221; break;
				case "Log Statue": value = 222; break;
				case "Bee Statue": value = 223; break;
				case "Anchor Statue": value = 224; break;
				case "Carrot Statue": value = 225; break;
				case "Slimeapple Statue": value = 226; break;
				case "Hammer Statue": value = 227; break;
				case "Dewdrop Statue": value = 228; break;
				case "Monster Statue": value = 229; break;
				// Each furniture kind has a 40-wide block: beds 320, tables 360, chairs 400, lamps
				// 440. Within a block, the first 14 codes are individual designs, and from base+20
				// come eight themed pieces in a fixed order: Traveler, Merchant, Heroic,
				// Townsfolk, Researcher, Deciduous, Grotto, Affluent. For example, "Heroic Chair"
				// is 400 + 20 + 2 = 422.
				case "Plain Bed": value = 320; break;
				case "Leafy Bed": value = 321; break;
				case "Ocean Bed": value = 322; break;
				case "Wayfarer Bed": value = 323; break;
				case "Teacup Bed": value = 324; break;
				case "Vibrant Bed": value = 325; break;
				case "Furnace Bed": value = 326; break;
				case "Lightning Bed": value = 327; break;
				case "Moody Bed": value = 328; break;
				case "Knight's Bed": value = 329; break;
				case "Spirit Bed": value = 330; break;
				case "Airship Bed": value = 331; break;
				case "Fluffy Bed": value = 332; break;
				case "Dark Bed": value = 333; break;
				// The themed beds start at 340, which is the bed base 320 plus 20, following the
				// same theme order as the tables, chairs and lamps.
				case "Traveler Bed": value = 340; break;
				case "Merchant Bed": value = 341; break;
				case "Heroic Bed": value = 342; break;
				case "Townsfolk Bed": value = 343; break;
				case "Researcher Bed": value = 344; break;
				case "Deciduous Bed": value = 345; break;
				case "Grotto Bed": value = 346; break;
				case "Affluent Bed": value = 347; break;
				case "Plain Table": value = 360; break;
				case "Dainty Table": value = 361; break;
				case "Cobalt Table": value = 362; break;
				case "Shanty Table": value = 363; break;
				case "Historian Table": value = 364; break;
				case "Birdnest Table": value = 365; break;
				case "Stone Table": value = 366; break;
				case "Wizard Table": value = 367; break;
				case "Modern Table": value = 368; break;
				case "Round Table": value = 369; break;
				case "Windswept Table": value = 370; break;
				case "Duel Table": value = 371; break;
				case "Princess Table": value = 372; break;
				case "Grayscale Table": value = 373; break;
				case "Traveler Table": value = 380; break;
				case "Merchant Table": value = 381; break;
				case "Heroic Table": value = 382; break;
				case "Townsfolk Table": value = 383; break;
				case "Researcher Table": value = 384; break;
				case "Deciduous Table": value = 385; break;
				case "Grotto Table": value = 386; break;
				case "Affluent Table": value = 387; break;
				case "Plain Chair": value = 400; break;
				case "Grand Oak Chair": value = 401; break;
				case "Adventurer's Chair": value = 402; break;
				case "Zen Chair": value = 403; break;
				case "Petal Chair": value = 404; break;
				case "Olive Chair": value = 405; break;
				case "Rocket Chair": value = 406; break;
				case "Lemon Chair": value = 407; break;
				case "Obsidian Chair": value = 408; break;
				case "Knight's Chair": value = 409; break;
				case "Creativity Chair": value = 410; break;
				case "Fireball Chair": value = 411; break;
				case "Cotton Candy Chair": value = 412; break;
				case "Grayscale Chair": value = 413; break;
				case "Traveler Chair": value = 420; break;
				case "Merchant Chair": value = 421; break;
				case "Heroic Chair": value = 422; break;
				case "Townsfolk Chair": value = 423; break;
				case "Researcher Chair": value = 424; break;
				case "Deciduous Chair": value = 425; break;
				case "Grotto Chair": value = 426; break;
				case "Affluent Chair": value = 427; break;
				case "Plain Lamp": value = 440; break;
				case "Rose Lamp": value = 441; break;
				case "Aqua Lamp": value = 442; break;
				case "Mahogany Lamp": value = 443; break;
				case "Candy Lamp": value = 444; break;
				case "Tranquil Lamp": value = 445; break;
				case "Lava Lamp": value = 446; break;
				case "Tower Lamp": value = 447; break;
				case "Tribal Lamp": value = 448; break;
				case "Heirloom Lamp": value = 449; break;
				case "Elegant Lamp": value = 450; break;
				case "Victory Lamp": value = 451; break;
				case "Bubblegum Lamp": value = 452; break;
				case "Monotone Lamp": value = 453; break;
				case "Traveler Lamp": value = 460; break;
				case "Merchant Lamp": value = 461; break;
				case "Heroic Lamp": value = 462; break;
				case "Townsfolk Lamp": value = 463; break;
				case "Researcher Lamp": value = 464; break;
				case "Deciduous Lamp": value = 465; break;
				case "Grotto Lamp": value = 466; break;
				case "Affluent Lamp": value = 467; break;
				// Decor codes from 480 are numbered in runs with gaps, starting fresh at 520, 540
				// and 560. Neighbouring numbers in a run share nothing beyond their order.
				case "Bookshelf": value = 480; break;
				case "Nightstand": value = 481; break;
				case "Dresser": value = 482; break;
				case "Desk": value = 483; break;
				case "Solemn Clock": value = 484; break;
				case "Alchemy Set": value = 485; break;
				case "Plant Research Set": value = 486; break;
				case "Fish Tank": value = 487; break;
				case "Toy Bear": value = 488; break;
				case "Slime Plush": value = 489; break;
				case "Onion Plush": value = 490; break;
				case "Desert Cactus": value = 491; break;
				case "Red Pansy": value = 492; break;
				case "Yellow Pansy": value = 493; break;
				case "Blue Pansy": value = 494; break;
				case "Obsidian Shrine": value = 495; break;
				case "Glamorous Mirror": value = 496; break;
				case "Stack of Donuts": value = 497; break;
				case "Golden Harp": value = 498; break;
				case "Little Sprout": value = 499; break;
				case "Kokonut Statue": value = 500; break;
				case "Odd Mask": value = 501; break;
				case "Paper Plane": value = 502; break;
				case "Weird Wardrobe": value = 503; break;
				case "Living Lamp": value = 504; break;
				case "Fancy Piano": value = 505; break;
				case "Hammock": value = 506; break;
				case "Deluca Circus Ball": value = 507; break;
				case "Glowing Rock": value = 508; break;
				case "Arts and Crafts": value = 509; break;
				case "Fire Chest": value = 510; break;
				case "Princess Wardrobe": value = 511; break;
				case "White Pillar": value = 512; break;
				case "Pet Cave Spider": value = 520; break;
				case "Mighty Ficus": value = 521; break;
				case "Sword of Legend": value = 522; break;
				case "Fisherman Trophy": value = 523; break;
				case "Dragon Egg": value = 524; break;
				case "Hot Tub": value = 525; break;
				case "Dumbbell": value = 526; break;
				case "Grandwizard Wand": value = 527; break;
				case "Celestial Slug": value = 528; break;
				case "House Crest": value = 529; break;
				case "Candy Case": value = 530; break;
				case "Epic Card Display": value = 531; break;
				case "Pink Orchid": value = 532; break;
				case "Dark Golem": value = 533; break;
				case "Crossroads Post": value = 540; break;
				case "Golden Dewdrop": value = 541; break;
				case "Suit of Armor": value = 542; break;
				case "Calm Bonsai": value = 543; break;
				case "Sparkly Geode": value = 544; break;
				case "Forest Fairy": value = 545; break;
				case "Sealed Dust": value = 546; break;
				case "Tree of Riches": value = 547; break;
				case "Dark Orchid": value = 560; break;
				case "Wamagotchi": value = 561; break;
				case "Purple Bookshelf": value = 562; break;
				case "Spirit Saxophone": value = 563; break;
				// Codes from 600 continue in runs starting at 600, 620, 640 and 680, with gaps
				// left between runs.
				case "Beachy Sunset": value = 600; break;
				case "Blossoming Tulips": value = 601; break;
				case "Scroll of Victory": value = 602; break;
				case "Fisherman's Tale": value = 603; break;
				case "Solemn Map": value = 604; break;
				case "Abstract Art": value = 605; break;
				case "Ore Guide": value = 606; break;
				case "Magic Spell": value = 607; break;
				case "Peaceful Sky": value = 608; break;
				case "Pillar of Light": value = 609; break;
				case "Cute Rabbit": value = 610; break;
				case "Fire Tarott Card": value = 611; break;
				case "Cherry Blossom": value = 612; break;
				case "Weird Hieroglyph": value = 620; break;
				case "Chicken Lord": value = 621; break;
				case "Sassy Cow": value = 622; break;
				case "Pondering Piggy": value = 623; break;
				case "Fluffy Sheep": value = 624; break;
				case "Wizard Statue": value = 640; break;
				case "Cleric Statue": value = 641; break;
				case "Frog Statue": value = 642; break;
				case "Abyssal Shroomcap": value = 643; break;
				case "Heart Shroomcap": value = 644; break;
				case "Golden Shroomcap": value = 645; break;
				case "Blue Lily": value = 646; break;
				case "Red Lily": value = 647; break;
				case "Yellow Lily": value = 648; break;
				case "Treasure Chest": value = 649; break;
				case "Barrel": value = 650; break;
				case "Crate": value = 651; break;
				case "Dew Palm": value = 680; break;
				case "Goldfern": value = 681; break;
				case "Blue Corral": value = 682; break;
				case "Red Corral": value = 683; break;
				case "Square Hedge": value = 684; break;
				case "Round Hedge": value = 685; break;
		}

		// The value is returned unchanged. No range check is applied, so callers receive exactly
		// the case value or 0.
		return value;
	}


	/// <summary>
	/// Maps a house or building name to a small index through an exact, case-sensitive string
	/// switch. Houses are 0–13, town buildings 20–35, and four further buildings 40–43.
	/// </summary>
	private int GetHouseNum(string s)
	{
		// Default for names with no case, and also for null. It collides with "My House", which is
		// also 0.
		int value = 0;
		switch(s)
		{
		case "My House": value = 0; break;
				case "Willow's House": value = 1; break;
				case "Dalton's House": value = 2; break;
				case "Dudley's House": value = 3; break;
				case "Laura's House": value = 4; break;
				case "Bubsy's House": value = 5; break;
				case "Ash's House": value = 6; break;
				case "Lilith's House": value = 7; break;
				case "Zana's House": value = 8; break;
				case "Terric's House": value = 9; break;
				case "Mel's House": value = 10; break;
				case "Maximilian's House": value = 11; break;
				case "Iris's House": value = 12; break;
				case "Stranger's House": value = 13; break;
				// Buildings start at 20, leaving 14–19 unused after the houses. This is the same
				// shift that makes GetDiscoverLevel's building codes equal this value plus 140.
				case "Tavern": value = 20; break;
				case "Museum": value = 21; break;
				case "Lumber Mill": value = 22; break;
				case "My Office": value = 23; break;
				case "Marketplace": value = 24; break;
				case "General Shop": value = 25; break;
				case "Quarry": value = 26; break;
				case "Smelter": value = 27; break;
				case "Air Balloon Platform": value = 28; break;
				case "Coffee Shop": value = 29; break;
				case "Town Square": value = 30; break;
				case "Decor Shop": value = 31; break;
				case "Chicken Pasture": value = 32; break;
				case "Cow Pasture": value = 33; break;
				case "Pig Pasture": value = 34; break;
				case "Sheep Pasture": value = 35; break;
				// These four names, 40–43, appear only in this switch. GetDiscoverLevel has no
				// case for them and returns 0.
				case "Casino": value = 40; break;
				case "Pet Rescue": value = 41; break;
				case "Card Shop": value = 42; break;
				case "Auction House": value = 43; break;
		}

		return value;
	}

	private string GetBuildItemUnlockDesc(int id)
	{
		string thing = string.Empty;
		
		
		
		return thing;
	}


	/// <summary>
	/// Builds plural display text from GetItemName. It first appends "s" for two id ranges, then
	/// replaces the whole string for four ids whose plural is irregular.
	/// </summary>
	private string GetItemNamePlural(int id)
	{
		// The singular name is looked up first, so any id GetItemName does not know starts here as
		// string.Empty.
		string thing = GetItemName(id);
		
		// Ranges 60–79 and 100–239 cover planks, bricks and orbs, fruit, crops, fish and insects.
		// For example, 61 "Fancy Plank" becomes "Fancy Planks". Ids outside the ranges keep the
		// singular: 40 "Wood", 80 "Stone" and 243 "Milk" are returned as is.
		if((id >= 60 && id < 80)
		|| (id >= 100 && id < 240))
		{
			thing += "s";
		}
		
		// The overrides run after the suffix step and assign whole strings, so they replace its
		// output. For example, 142 first becomes "Potatos" and is then set to "Potatoes". All four
		// ids lie inside the suffix ranges.
		if(id == 121)
		{
			thing = "Plumberries";
		}
		else if(id == 142)
		{
			thing = "Potatoes";
		}
		else if(id == 200)
		{
			thing = "Flutterflies";
		}
		else if(id == 208)
		{
			thing = "Emperorflies";
		}
		
		// The result is either the singular, the singular plus "s", or one of the four fixed
		// plurals.
		return thing;
	}

	/// <summary>
	/// Maps a card number to its monster name. Ids 1–24 fall in three runs of eight, at 1–8, 9–16
	/// and 17–24. Zero, negatives and anything above 24 give string.Empty.
	/// </summary>
	private string GetTarottMonsterName(int id)
	{
		string thing = string.Empty;
		
		switch(id)
		{
		case 1: thing = "Salamander"; break;
		case 2: thing = "Wisp"; break;
		case 3: thing = "Pyro"; break;
		case 4: thing = "Phoenix"; break;
		case 5: thing = "Wyvern"; break;
		case 6: thing = "Basilisk"; break;
		case 7: thing = "Djinn"; break;
		case 8: thing = "Dragon King"; break;

		// Second run of eight, ids 9–16.
		case 9: thing = "Slime"; break;
		case 10: thing = "Toad"; break;
		case 11: thing = "Snail"; break;
		case 12: thing = "Kraken"; break;
		case 13: thing = "Warlock"; break;
		case 14: thing = "Phantom"; break;
		case 15: thing = "Myrmidon"; break;
		case 16: thing = "Leviathan"; break;

		// Third run of eight, ids 17–24. Each run ends on a larger creature at 8, 16 and 24.
		case 17: thing = "Golem"; break;
		case 18: thing = "Cactus"; break;
		case 19: thing = "Griffin"; break;
		case 20: thing = "Guardian"; break;
		case 21: thing = "Titan"; break;
		case 22: thing = "Cyclops"; break;
		case 23: thing = "Turtle"; break;
		case 24: thing = "Fenrir"; break;
		}
		
		// An unmatched id leaves thing as string.Empty, which is what gets returned.
		return thing;
	}

	/// <summary>
	/// Returns hint text for the same 1–24 card numbers used by GetTarottMonsterName, through a
	/// parallel switch. Ids outside 1–24 give string.Empty.
	/// </summary>
	private string GetTarottMonsterHint(int id)
	{
		string thing = string.Empty;
		
		switch(id)
		{
		// Ids 1, 2 and 4 return full sentences. Id 3 is explicitly empty, so a caller gets the
		// same result for it as for an unknown id.
		case 1: thing = "Maximilian might give me this card one day..."; break;
		case 2: thing = "This card can be found deep within the Dust Caverns..."; break;
		case 3: thing = string.Empty; break;
		case 4: thing = "A Phoenix perches on a tree every 10th day of Summer."; break;
		// From id 5 on, each case returns a single word. Some match GetTarottMonsterName for the
		// same id (6 gives "Basilisk" from both), while 8, 19 and 23 return words different from
		// the monster names.
		case 5: thing = "Wyvern"; break;
		case 6: thing = "Basilisk"; break;
		case 7: thing = "Djinn"; break;
		case 8: thing = "Ryvenrath"; break;
		
		case 9: thing = "Slime"; break;
		case 10: thing = "Toad"; break;
		case 11: thing = "Snail"; break;
		case 12: thing = "Kraken"; break;
		case 13: thing = "Warlock"; break;
		case 14: thing = "Phantom"; break;
		case 15: thing = "Myrmidon"; break;
		case 16: thing = "Leviathan"; break;
		
		case 17: thing = "Golem"; break;
		case 18: thing = "Cactus"; break;
		case 19: thing = "Tyrannox"; break;
		case 20: thing = "Guardian"; break;
		case 21: thing = "Titan"; break;
		case 22: thing = "Cyclops"; break;
		case 23: thing = "Zaratan"; break;
		case 24: thing = "Fenrir"; break;
		}
		
		// The text is returned as set; any formatting is left to the caller.
		return thing;
	}


	/// <summary>
	/// Maps an item id to its singular display name. Ids are grouped in blocks of 20, usually with
	/// five or ten real entries followed by explicit empty cases. Any id without a case, such as
	/// 20–39 or 110–119, also returns string.Empty, the same as the explicit empties.
	/// </summary>
	private string GetItemName(int id)
	{
		// Starting value, kept when the switch matches nothing.
		string thing = string.Empty;
		
		switch(id)
		{
		// The only negative id, -1, names the currency item.
		case -1: thing = "Dewdrops"; break;
		
		case 0: thing = "草皮"; break;
		case 1: thing = "Dirt"; break;
		case 2: thing = "Tilled Soil"; break;

		// Ids 3–19 are listed explicitly but return string.Empty, the same as having no case at
		// all.
		case 3: thing = string.Empty; break;
		case 4: thing = string.Empty; break;
		case 5: thing = string.Empty; break;
		case 6: thing = string.Empty; break;
		case 7: thing = string.Empty; break;
		case 8: thing = string.Empty; break;
		case 9: thing = string.Empty; break;
		case 10: thing = string.Empty; break;
		case 11: thing = string.Empty; break;
		case 12: thing = string.Empty; break;
		case 13: thing = string.Empty; break;
		case 14: thing = string.Empty; break;
		case 15: thing = string.Empty; break;
		case 16: thing = string.Empty; break;
		case 17: thing = string.Empty; break;
		case 18: thing = string.Empty; break;
		case 19: thing = string.Empty; break;

		// Raw wood types, 40–44. GetItemNamePlural leaves these ids unchanged because they are
		// outside its suffix ranges.
		case 40: thing = "Wood"; break;
		case 41: thing = "Magicwood"; break;
		case 42: thing = "Goldenwood"; break;
		case 43: thing = "Almwood"; break;
		case 44: thing = "Leifwood"; break;

		case 45: thing = string.Empty; break;
		case 46: thing = string.Empty; break;
		case 47: thing = string.Empty; break;
		case 48: thing = string.Empty; break;
		case 49: thing = string.Empty; break;

		// Planks, 60–64, lie inside GetItemNamePlural's 60–79 range, so they get an "s" suffix
		// there.
		case 60: thing = "Wooden Plank"; break;
		case 61: thing = "Fancy Plank"; break;
		case 62: thing = "Perfect Plank"; break;
		case 63: thing = "Dusk Plank"; break;
		case 64: thing = "Dawn Plank"; break;

		case 65: thing = string.Empty; break;
		case 66: thing = string.Empty; break;
		case 67: thing = string.Empty; break;
		case 68: thing = string.Empty; break;
		case 69: thing = string.Empty; break;

		// Ores, 80–84, fall between GetItemNamePlural's two suffix ranges, so they stay singular
		// in the plural form.
		case 80: thing = "Stone"; break;
		case 81: thing = "Magicite"; break;
		case 82: thing = "Orichalcum"; break;
		case 83: thing = "Wyvernite"; break;
		case 84: thing = "Dragalium"; break;

		case 85: thing = string.Empty; break;
		case 86: thing = string.Empty; break;
		case 87: thing = string.Empty; break;
		case 88: thing = string.Empty; break;
		case 89: thing = string.Empty; break;

		// Bricks and orbs, 100–104, begin GetItemNamePlural's 100–239 suffix range.
		case 100: thing = "Plain Brick"; break;
		case 101: thing = "Fancy Brick"; break;
		case 102: thing = "Perfect Brick"; break;
		case 103: thing = "Moonlight Orb"; break;
		case 104: thing = "Sunlight Orb"; break;

		case 105: thing = string.Empty; break;
		case 106: thing = string.Empty; break;
		case 107: thing = string.Empty; break;
		case 108: thing = string.Empty; break;
		case 109: thing = string.Empty; break;

		// Fruit ids 120–129 line up with the tree codes 40–49 in GetDiscoverLevel, 80 lower for
		// each. Id 121 has its own plural override.
		case 120: thing = "Slimeapple"; break;
		case 121: thing = "Plumberry"; break;
		case 122: thing = "Peachot"; break;
		case 123: thing = "Goldenbell"; break;
		case 124: thing = "Sourpuck"; break;
		case 125: thing = "Goop Melon"; break;
		case 126: thing = "Papayapa"; break;
		case 127: thing = "Crescent Moon"; break;
		case 128: thing = "Ghost Fruit"; break;
		case 129: thing = "Perfect Slimeapple"; break;

		// Crop ids 140–149 line up with GetDiscoverLevel's crop codes 80–89. Id 142 has its own
		// plural override.
		case 140: thing = "Carrot"; break;
		case 141: thing = "Cabbage"; break;
		case 142: thing = "Potato"; break;
		case 143: thing = "Corn"; break;
		case 144: thing = "Motato"; break;
		case 145: thing = "Eggplant"; break;
		case 146: thing = "Onion"; break;
		case 147: thing = "Kacoomba"; break;
		case 148: thing = "Bloccoli"; break;
		case 149: thing = "Golden Carrot"; break;

		// Fish use a full block of twenty, 160–179. Each gets an "s" suffix in GetItemNamePlural.
		case 160: thing = "Minnow"; break;
		case 161: thing = "Trout"; break;
		case 162: thing = "Fire Carp"; break;
		case 163: thing = "Plum Loach"; break;
		case 164: thing = "Tetra"; break;
		case 165: thing = "Gobblenook"; break;
		case 166: thing = "Cod"; break;
		case 167: thing = "Spikey Barb"; break;
		case 168: thing = "Gemfish (Sapphire)"; break;
		case 169: thing = "Gemfish (Peridot)"; break;
		case 170: thing = "Gemfish (Ruby)"; break;
		case 171: thing = "Gemfish (Amethyst)"; break;
		case 172: thing = "Leviath"; break;
		case 173: thing = "Cuttlefish"; break;
		case 174: thing = "Octopoot"; break;
		case 175: thing = "Giant Laserfin"; break;
		case 176: thing = "Golden Tuna"; break;
		case 177: thing = "Rockfish"; break;
		case 178: thing = "Sea Slug"; break;
		case 179: thing = "Pleurodon"; break;

		// Insects, 200–219, also use a full block of twenty. Ids 200 and 208 have irregular
		// plurals in GetItemNamePlural.
		case 200: thing = "Flutterfly"; break;
		case 201: thing = "Swallowtail"; break;
		case 202: thing = "Monarch"; break;
		case 203: thing = "Nightwing"; break;
		case 204: thing = "Dragonwasp"; break;
		case 205: thing = "Ladybug"; break;
		case 206: thing = "Mighty Moth"; break;
		case 207: thing = "Shell Beetle"; break;
		case 208: thing = "Emperorfly"; break;
		case 209: thing = "Chimaera"; break;
		case 210: thing = "Kaiser"; break;
		case 211: thing = "Glasswing"; break;
		case 212: thing = "Leaf Stag"; break;
		case 213: thing = "Red Goliath"; break;
		case 214: thing = "Golden Titan"; break;
		case 215: thing = "Blue Hercules"; break;
		case 216: thing = "Pricklypillar"; break;
		case 217: thing = "Wyvernfly"; break;
		case 218: thing = "Dusk Cicada"; break;
		case 219: thing = "Queen Lycaeides"; break;

		// From 240 on, ids are outside every plural range, so these names are returned unchanged
		// by GetItemNamePlural.
		case 240: thing = "Weeds"; break;
		case 241: thing = "Egg"; break;
		case 242: thing = "Golden Egg"; break;
		case 243: thing = "Milk"; break;
		case 244: thing = "Golden Milk"; break;
		case 245: thing = "Shroom"; break;
		case 246: thing = "Golden Shroom"; break;
		case 247: thing = "Fleece"; break;
		case 248: thing = "Golden Fleece"; break;
		case 249: thing = "Lily Pad"; break;
		case 250: thing = "Golden Frog"; break;
		case 251: thing = "Floating Petal"; break;
		case 252: thing = "River Crystal"; break;
		case 253: thing = "Cavern Wart"; break;
		case 254: thing = "Dandelion"; break;
		case 255: thing = "Old Leaf"; break;
		case 256: thing = "Acorn"; break;
		case 257: thing = "Golden Acorn"; break;
		case 258: thing = "Heart Clover"; break;

		// This block runs from 280 to 303, longer than twenty entries. Id 299 inside it is
		// explicitly empty.
		case 280: thing = "Deluca Coin"; break;
		case 281: thing = "Heroic Merit"; break;
		case 282: thing = "Animal Food"; break;
		case 283: thing = "Meteorite"; break;
		case 284: thing = "Smooth Rock"; break;
		case 285: thing = "Shiny Shell"; break;
		case 286: thing = "Sea Star"; break;
		case 287: thing = "Ancient Isopod"; break;
		case 288: thing = "Twig"; break;
		case 289: thing = "Purple Sludge"; break;
		case 290: thing = "Black Pearl"; break;
		case 291: thing = "Large Feather"; break;
		case 292: thing = "Light Fairy"; break;
		case 293: thing = "Wicked Fairy"; break;
		case 294: thing = "Dark Matter"; break;
		case 295: thing = "Dragon Fossil"; break;
		case 296: thing = "Dust"; break;
		case 297: thing = "Soul Ribbon"; break;
		case 298: thing = "Nature Ribbon"; break;
		case 299: thing = string.Empty; break;
		case 300: thing = "Moon Present"; break;
		case 301: thing = "Solemn Crystal"; break;
		case 302: thing = "Supreme Wizard"; break;
		case 303: thing = "World Fragment"; break;
		
		// The last block, 320–322. Ids above 322 return string.Empty.
		case 320: thing = "Golden Key"; break;
		case 321: thing = "Laura's Notebook"; break;
		case 322: thing = "Womper Whistle"; break;
		}
		
		// The returned string is the case text or string.Empty, never null.
		return thing;
	}
}
