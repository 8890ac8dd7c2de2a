/*
 * Builds the line a townsfolk character speaks in a given situation: hanging out, receiving a
 * Heart Clover, deliveries, hobby outings, quest completion, market and food requests, and
 * scripted events. Most methods switch on the exact name string, then either return a fixed string
 * or roll an index with UnityEngine.Random.Range, and splice in N() (once TN()) by string
 * concatenation. GetHangoutText numbers each character in curTownsfolk, and that number plus 120
 * is the event id it compares against GameScript.Current_Event. GetEventText uses the same ids,
 * 121 to 133, to pick out one character per event. Results also depend on static GameScript state
 * (Current_Event, tdc) read at call time, so the same arguments can give different text between
 * calls.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Rewired;

public partial class Dialogue {
/// <summary>
/// Set only by GetHangoutText: 1 for Willow through 13 for Stranger, in switch order, or 0 for a
/// name the switch does not list. It is reset at the start of every call and keeps its value
/// afterwards, so a reader sees the number from the most recent hangout request.
/// </summary>
public int curTownsfolk;
	private static Dictionary<string, int> wa;
	private static Dictionary<string, int> wb;
	private static Dictionary<string, int> wc;
	private static Dictionary<string, int> wd;
	private static Dictionary<string, int> we;
	private static Dictionary<string, int> wf;
	private static Dictionary<string, int> wg;
	private static Dictionary<string, int> wh;
	private static Dictionary<string, int> wi;
	private static Dictionary<string, int> wj;
	
	/// <summary>
	/// Returns a hangout reply for the named character. If the current event is that character's
	/// own event the reply is fixed; otherwise one of their lines is picked at random. Matching is
	/// exact and case-sensitive, as with any C# string switch, and a null name matches no case.
	/// </summary>
	public string GetHangoutText(string name)
	{
		// Random.Range with int bounds excludes the upper bound, so rolls run 0 through 9. For the
		// first eleven characters each roll maps to exactly one numbered case.
		int lineCount = 10;
		string text = string.Empty;
		// Cleared before the switch so that an unmatched name leaves 0 here, not the previous
		// caller's number.
		curTownsfolk = 0;
		switch (name)
		{
		case "Willow":
			curTownsfolk = 1;
			// Each character's event id is 120 plus their number; for Willow, 120 + 1 = 121. This
			// is the same id for which GetEventText calls GetRomanceText for Willow. The break
			// leaves the outer switch at once, because an if is not a breakable statement, so no
			// random line is drawn.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			// A fresh roll is drawn on every call, so two requests in a row can give the same
			// line.
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Ooh, what are we going to do today?";
				break;
			case 1:
				text = "Sure, I'd love to hang out!";
				break;
			case 2:
				text = "Lead the way, " + N() + "!";
				break;
			case 3:
				text = "Of course I would love to hang out!";
				break;
			case 4:
				// The only line that uses TN() instead of N(); its text is in Chinese while the
				// other Willow lines are English.
				text = "我们一起在" + TN() + "逛逛吧！";
				break;
			case 5:
				text = "Take the lead, " + N() + "! I'll be right behind you!";
				break;
			case 6:
				text = "Sure! Let's go wherever you'd like.";
				break;
			case 7:
				text = "I'll be right behind you!";
				break;
			case 8:
				text = "Yes! Let's hang out!";
				break;
			case 9:
				text = "I thought you'd never ask! Let's go!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Dalton":
			curTownsfolk = 2;
			// Same pattern as Willow: curTownsfolk is 2, so the fixed reply fires when
			// Current_Event is 122.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Sure! I packed some Slimeapples in case we get hungry.";
				break;
			case 1:
				text = "Let's do it!";
				break;
			case 2:
				text = "Lead the way, " + N() + "!";
				break;
			case 3:
				text = "Of course I would hang out!";
				break;
			case 4:
				text = "Onwards!";
				break;
			case 5:
				text = "The hero and the trusty sidekick! Onwards!";
				break;
			case 6:
				text = "Hang out time? Sweet!";
				break;
			case 7:
				text = "Ooh, are we gonna go on another adventure!?";
				break;
			case 8:
				text = "Let's go! Should I bring my sword?";
				break;
			case 9:
				text = "WOOHOOOOOOOOOOO! I'M PUMPED!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Dudley":
			curTownsfolk = 3;
			// Dudley is number 3, so his fixed reply needs Current_Event 123.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Don't run too fast, now. These legs aren't what they used to be.";
				break;
			case 1:
				text = "Lead the way, " + N() + "!";
				break;
			case 2:
				text = "Oh? Are we going on an adventure?";
				break;
			case 3:
				text = "I'm always up for hanging out if you are.";
				break;
			case 4:
				text = "I will try my best to keep up!";
				break;
			case 5:
				text = "Really? I'm flattered.";
				break;
			case 6:
				text = "Are you sure you want to spend a day with this old man?";
				break;
			case 7:
				text = "I don't have much going on today. What do you have in mind?";
				break;
			case 8:
				text = "Let's do it. I'll follow your lead, " + N() + ".";
				break;
			case 9:
				text = "I'll follow your lead!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Laura":
			curTownsfolk = 4;
			// Laura is number 4, matching event id 124.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Ooh, could we look for random items along the way?";
				break;
			case 1:
				text = "Okay but afterwards I need to get back to my research!";
				break;
			case 2:
				text = "Let's do it! I'll be right behind you, " + N() + ".";
				break;
			case 3:
				text = "Ooh, we're going to hang out today?";
				break;
			case 4:
				text = "You know I'll always say yes to hanging out, silly!";
				break;
			case 5:
				text = "Sure! I could use some exercise!";
				break;
			case 6:
				text = "Lead the way, " + N() + "!";
				break;
			case 7:
				text = "Of course I would hang out with you!";
				break;
			case 8:
				text = "Yay! Hang out time!";
				break;
			case 9:
				text = "Let's go! I have to be careful to not drop my notes.";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Bubsy":
			curTownsfolk = 5;
			// Bubsy is number 5, matching event id 125.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Hmm I suppose I could hang out for a bit.";
				break;
			case 1:
				text = "Ugh I was JUST going to groom my feathers.";
				break;
			case 2:
				text = "I suppose I could use some physical activity to maintain my attractive body.";
				break;
			case 3:
				text = "You want me to run behind you? You know I can fly, right?";
				break;
			case 4:
				text = "Hmmph. Fine.";
				break;
			case 5:
				text = "Fact: Birdfolk can run twice as fast as humans.";
				break;
			case 6:
				text = "Fine, just this once. Next time YOU will be following ME.";
				break;
			case 7:
				text = "Ugh great. Let's just not dirty my feathers, okay?";
				break;
			case 8:
				text = "I guess I could hang out with you for a bit.";
				break;
			case 9:
				text = "Oh? The hero picked me? I am happy to oblige.";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Ash":
			curTownsfolk = 6;
			// Ash is number 6, matching event id 126.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Whoa, you wanna hang out with me? Right on!";
				break;
			case 1:
				text = "We're going exploring? Where to!?";
				break;
			case 2:
				text = "Yeah I'm down to hang out!";
				break;
			case 3:
				text = "Let's do it! We gonna go mining?";
				break;
			case 4:
				text = "I could go for some exploring!";
				break;
			case 5:
				text = "Hanging out with a hero? Count me in!";
				break;
			case 6:
				text = "Yeah! Where do you wanna go today, " + N() + "?";
				break;
			case 7:
				text = "Let's hang out!";
				break;
			case 8:
				text = "You wanna hang out with me? That's just what I wanted to hear, " + N() + "!";
				break;
			case 9:
				text = "You and me? Hanging out!? Right on!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Lilith":
			curTownsfolk = 7;
			// Lilith is number 7, matching event id 127.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "You want to hang out with me? Okay!";
				break;
			case 1:
				text = "Do you like hanging out with me more than with the other Townsfolk?";
				break;
			case 2:
				text = "Anything to get my mind off of destroying Ash and Dalton.";
				break;
			case 3:
				text = "Huh? Sure, I'd love to!";
				break;
			case 4:
				text = "Let's do it, " + N() + "!";
				break;
			case 5:
				text = "I could use a walk. I was starting to feel... Angry.";
				break;
			case 6:
				text = "I could really use some hang out time with you!";
				break;
			case 7:
				text = "Of course I'll hang out with you, " + N() + "!";
				break;
			case 8:
				text = "Hanging out with you really relaxes me. I'm in!";
				break;
			case 9:
				text = "Lead the way, " + N() + "!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Zana":
			curTownsfolk = 8;
			// Zana is number 8, matching event id 128.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "I thought you'd never ask!";
				break;
			case 1:
				text = "I like when you ask me to hang out.";
				break;
			case 2:
				text = "Really? I would love to hang out with you!";
				break;
			case 3:
				text = "I'm up for it if you are!";
				break;
			case 4:
				text = "You really make me feel like I belong, you know.";
				break;
			case 5:
				text = "Sure! I'll follow you, " + N() + ".";
				break;
			case 6:
				text = "I'll go wherever you want to go!";
				break;
			case 7:
				text = "You want to hang out? Does that mean you like me?";
				break;
			case 8:
				text = "Okay!";
				break;
			case 9:
				text = "Hanging out with you would be really nice.";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Terric":
			curTownsfolk = 9;
			// Terric is number 9, matching event id 129.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Our great hero wants to hang out with me!? It would be my honor!";
				break;
			case 1:
				text = "Royal Knight Terric, at your service!";
				break;
			case 2:
				text = "I shall protect our hero at all costs!";
				break;
			case 3:
				text = "You would have me accompany you on your journey? I accept!";
				break;
			case 4:
				text = "I shall accompany you on your quest.";
				break;
			case 5:
				text = "Hmm? You need a trusty knight at your side? Look no further!";
				break;
			case 6:
				text = "I accept your offer!";
				break;
			case 7:
				text = "I have awaited this day for many moons.";
				break;
			case 8:
				text = "I shall follow you to the ends of Solemn!";
				break;
			case 9:
				text = "Lead the way, great hero!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Mel":
			curTownsfolk = 10;
			// Mel is number 10, matching event id 130.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Ooh! We're going to hang out?";
				break;
			case 1:
				text = "Hanging out with you sounds like a fun time!";
				break;
			case 2:
				text = "Sure! What would you like to do today?";
				break;
			case 3:
				text = "Ooh! Maybe on our travels I can find some inspiration for new designs!";
				break;
			case 4:
				text = "Hang out? With you? I would like that very much.";
				break;
			case 5:
				text = "Lead the way, " + N() + "!";
				break;
			case 6:
				text = "You always know how to brighten up my day, " + N() + "!";
				break;
			case 7:
				text = "Sure! I would love to hang out!";
				break;
			case 8:
				text = "Let's do it! Where do you want to go?";
				break;
			case 9:
				text = "Hanging out sounds really fun. I'm coming with you!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Maximilian":
			curTownsfolk = 11;
			// Maximilian is number 11, matching event id 131.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Huh? We're hanging out today?";
				break;
			case 1:
				text = "Hanging out could be cool. Count me in.";
				break;
			case 2:
				text = "You better not take me to Deluca's Card Shop. I can't afford to buy more cards.";
				break;
			case 3:
				text = "Yeah, sure. I could hang out for a bit.";
				break;
			case 4:
				text = "You want to hang out? Sounds cool to me.";
				break;
			case 5:
				text = "Yeah let's do it.";
				break;
			case 6:
				text = "I could use some inspiration for my next poem. Let's explore!";
				break;
			case 7:
				text = "It would be pretty cool to spend some more time with you.";
				break;
			case 8:
				text = "Huh? Yeah I'll hang out with you, " + N() + ".";
				break;
			case 9:
				text = "Where do you want to go?";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Iris":
			curTownsfolk = 12;
			// Iris is number 12, matching event id 132.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			// The roll still spans 0 to 9, but only 0 to 4 have numbered cases. Rolls 5 to 9 land
			// in default, which holds the same string, so every roll gives the same line.
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Let's hang out!";
				break;
			case 1:
				text = "Let's hang out!";
				break;
			case 2:
				text = "Let's hang out!";
				break;
			case 3:
				text = "Let's hang out!";
				break;
			case 4:
				text = "Let's hang out!";
				break;
			default:
				text = "Let's hang out!";
				break;
			}
			break;
		case "Stranger":
			curTownsfolk = 13;
			// Stranger is number 13, matching event id 133, the highest id GetEventText handles as
			// a per-character event.
			if (GameScript.Current_Event == 120 + curTownsfolk)
			{
				text = "Let's go to Deluca!";
				break;
			}
			// Same layout as Iris: five numbered cases plus a default, all with one string, so the
			// roll does not change the result.
			switch (UnityEngine.Random.Range(0, lineCount))
			{
			case 0:
				text = "Let's hang out!";
				break;
			case 1:
				text = "Let's hang out!";
				break;
			case 2:
				text = "Let's hang out!";
				break;
			case 3:
				text = "Let's hang out!";
				break;
			case 4:
				text = "Let's hang out!";
				break;
			default:
				text = "Let's hang out!";
				break;
			}
			break;
		}
		// For a name the switch does not list, text is still string.Empty and curTownsfolk is 0.
		return text;
	}
	
	/// <summary>
	/// Builds a Chinese-language item request with N() and itemName concatenated in. The wording is
	/// identical for every name, and the result is returned without any random choice or GameScript
	/// lookup.
	/// </summary>
	public string GetDeliveryText(string name, string itemName)
	{
		string text = string.Empty;
		text = "（ 道 具 递 送 ） 嘿 ， " + N() + "， 能 不 能 给 我 一 个 " + itemName + "?";
		return text;
	}
	
	/// <summary>
	/// Picks one of six outing requests by hobby (0 to 5), each a Chinese sentence with q and N()
	/// inserted. q is converted to its decimal text by concatenation, so q = 3 inserts "3" directly
	/// before the following word. Any other hobby value, negative included, matches no case and
	/// returns string.Empty.
	/// </summary>
	public string GetHobbyText(string name, int hobby, int q)
	{
		string text = string.Empty;
		switch (hobby)
		{
		case 0:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 收 集 " + q + "道 具 ， " + N() + "!";
			break;
		case 1:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 开 采 " + q + "矿 物 ， " + N() + "!";
			break;
		case 2:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 砍 " + q + "树 ， " + N() + "!";
			break;
		case 3:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 捉 " + q + "虫 子 ， " + N() + "!";
			break;
		case 4:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 捉 " + q + "鱼 ， " + N() + "!";
			break;
		case 5:
			text = "（ 外 出 ） 我 想 要 和 你 一 起 去 收 割 " + q + "庄 稼 ， " + N() + "!";
			break;
		}
		return text;
	}
	
	/// <summary>
	/// Returns a reaction to receiving a Heart Clover, chosen by name and a single random roll.
	/// PortraitBlush() runs first on every call, before the name is checked, so it also fires for
	/// names that end up with an empty reply.
	/// </summary>
	public string GetCloverText(string name)
	{
		string text = string.Empty;
		PortraitBlush();
		// The one roll is shared by every branch. Range(0, 5) yields 0 to 4, matching the five
		// numbered cases in each inner switch, so each roll lands on a numbered case.
		int roll = UnityEngine.Random.Range(0, 5);
		switch (name)
		{
		case "Willow":
			switch (roll)
			{
			case 0:
				text = "Oh... Is this for me!? How sweet of you, " + N() + "!";
				break;
			case 1:
				text = "Awww... You shouldn't have, " + N() + "!";
				break;
			case 2:
				text = "You're... Really special to me, too.";
				break;
			case 3:
				text = "I can't believe you're giving me a Heart Clover!";
				break;
			case 4:
				text = "What!? Okay, give me a hug!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Dalton":
			switch (roll)
			{
			case 0:
				// Starts with Chinese text and continues in English, with N() between the two
				// parts.
				text = "哇 哦 ， 这 是 真 的 吗 ， " + N() + "? I... Really like you to!";
				break;
			case 1:
				text = "Does this mean we're going to get married one day?";
				break;
			case 2:
				text = "I'm not good in romantic situations. Maybe we should just hug?";
				break;
			case 3:
				text = "I've been wanting to tell you this for awhile now... You smell really good.";
				break;
			case 4:
				text = "I've been wanting to give YOU a Heart Clover this whole time!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Dudley":
			switch (roll)
			{
			case 0:
				text = "谢 谢 " + N() + "。 但 我 的 心 属 于 我 的 妻 子 ！ ";
				break;
			case 1:
				text = "Oh, I couldn't possibly accept this!";
				break;
			case 2:
				text = "Oh, " + N() + "... You know I have a wife!";
				break;
			case 3:
				text = "This old man already belongs to his wife!";
				break;
			case 4:
				text = "You don't really mean that, right?";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Laura":
			switch (roll)
			{
			case 0:
				text = "A Heart Clover!? For me!?";
				break;
			case 1:
				text = "Oh my... You can't possibly mean...";
				break;
			case 2:
				text = "You... Really think of me that way?";
				break;
			case 3:
				text = "I really like hanging out with you, " + N() + ".";
				break;
			case 4:
				text = "I... Kind of want to give you a big hug right now...";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Bubsy":
			switch (roll)
			{
			case 0:
				text = "Oh. You shouldnt' have...";
				break;
			case 1:
				text = "If we're going to hug now please don't rustle my feathers too much.";
				break;
			case 2:
				text = "I'm... Flattered you decided to give this to me.";
				break;
			case 3:
				text = "It was the eyebrows, wasn't it? That caught your eye?";
				break;
			case 4:
				text = "Perhaps we should share some drinks at the Tavern tonight...";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Ash":
			switch (roll)
			{
			case 0:
				text = "Oh... I guess this means there's something between us, huh?";
				break;
			case 1:
				text = "You're really giving this to me? Okay, give me a hug!";
				break;
			case 2:
				text = "I'm gonna give you a big hug right now.";
				break;
			case 3:
				text = "You're so nice, " + N() + ". And amazing.... And beautiful.";
				break;
			case 4:
				text = "Would... You want to spend more time together with me?";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Lilith":
			switch (roll)
			{
			case 0:
				text = "Thanks for the Heart Clover, " + N() + ". I um... Really like you too.";
				break;
			case 1:
				text = "Are we going to hug right now? Please be careful...";
				break;
			case 2:
				text = "You're really something special, " + N() + ".";
				break;
			case 3:
				text = "You know... I feel so calm and relaxed when I'm around you, " + N() + ".";
				break;
			case 4:
				text = "Is it just me or are we standing really close...";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Zana":
			switch (roll)
			{
			case 0:
				text = "You DO think I'm pretty!";
				break;
			case 1:
				text = "You make me feel so loved, " + N() + "!";
				break;
			case 2:
				text = "A Heart Clover!? These are used in certain rituals in orc tribes...";
				break;
			case 3:
				text = "I don't get many hugs. Will you give me one?";
				break;
			case 4:
				text = "I'm feeling all giddy because of you, " + N() + ".";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Terric":
			switch (roll)
			{
			case 0:
				text = "A Heart Clover!? This cannot be...";
				break;
			case 1:
				text = "I... Um... Uh...";
				break;
			case 2:
				text = "I am flattered by your Heart Clover proposal!";
				break;
			case 3:
				text = "We shall hug at once! Come here!";
				break;
			case 4:
				text = "I'm starting to feel very odd!";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Mel":
			switch (roll)
			{
			case 0:
				text = "Oh... This is for me? I don't know what to say...";
				break;
			case 1:
				text = "You know what Heart Clovers mean, right?";
				break;
			case 2:
				text = "Oh great I bet I'm blushing now...";
				break;
			case 3:
				text = "This is so sweet of you. Give me a hug, " + N() + "!";
				break;
			case 4:
				text = "I really like you too, " + N() + ".";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Maximilian":
			switch (roll)
			{
			case 0:
				text = "This is the most romantic thing someone's ever done for me.";
				break;
			case 1:
				text = "You're so romantic! Darn it, I need to take notes...";
				break;
			case 2:
				text = "Urgh... I should've thought of this! You're really something, " + N() + "...";
				break;
			case 3:
				text = "Do you mean it? A Heart Clover!?";
				break;
			case 4:
				text = "I think you're really attractive too, " + N() + ".";
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Iris":
			// Only roll 0 gives text for Iris. Rolls 1 to 4 return string.Empty, so on average
			// four calls in five produce an empty reply.
			switch (roll)
			{
			case 0:
				text = "Oh... You know what a Heart Clover represents, right?";
				break;
			case 1:
				text = string.Empty;
				break;
			case 2:
				text = string.Empty;
				break;
			case 3:
				text = string.Empty;
				break;
			case 4:
				text = string.Empty;
				break;
			default:
				text = "*";
				break;
			}
			break;
		case "Stranger":
			// Same as Iris: only roll 0 yields a sentence, and the other four rolls return
			// string.Empty.
			switch (roll)
			{
			case 0:
				text = "I... Don't believe in love...";
				break;
			case 1:
				text = string.Empty;
				break;
			case 2:
				text = string.Empty;
				break;
			case 3:
				text = string.Empty;
				break;
			case 4:
				text = string.Empty;
				break;
			default:
				text = "*";
				break;
			}
			break;
		default:
			// Any name not listed above, null included, lands here. Only roll 0 yields a sentence;
			// rolls 1 to 4 return string.Empty.
			switch (roll)
			{
			case 0:
				text = "You're sharing a Heart Clover with me!? But that means...";
				break;
			case 1:
				text = string.Empty;
				break;
			case 2:
				text = string.Empty;
				break;
			case 3:
				text = string.Empty;
				break;
			case 4:
				text = string.Empty;
				break;
			default:
				text = "*";
				break;
			}
			break;
		}
		return text;
	}
	
	/// <summary>
	/// Returns thanks after a delivery when GameScript.tdc is 0, and "*" for any other tdc value.
	/// Willow, Dalton and Dudley have their own Chinese wording; every other name, null included,
	/// shares the default branch.
	/// </summary>
	public string GetDeliverText(string name)
	{
		string text = string.Empty;
		switch (name)
		{
		case "Willow":
			if (GameScript.tdc == 0)
			{
				text = "你 是 最 棒 的 ， " + N() + "！ 非 常 感 谢 。 ";
			}
			else
			{
				text = "*";
			}
			break;
		case "Dalton":
			if (GameScript.tdc == 0)
			{
				text = "多 谢 ， " + N() + "!";
			}
			else
			{
				text = "*";
			}
			break;
		case "Dudley":
			if (GameScript.tdc == 0)
			{
				text = "哦 ， 太 感 谢 了 ， " + N() + "。 希 望 你 一 天 愉 快 。 ";
			}
			else
			{
				text = "*";
			}
			break;
		default:
			if (GameScript.tdc == 0)
			{
				text = "谢 谢 ， " + N() + "!";
			}
			else
			{
				text = "*";
			}
			break;
		}
		return text;
	}
	
	/// <summary>
	/// Quest-completion line with N() spliced in. Willow, Dalton and Dudley have distinct wording;
	/// every other name gets the default sentence. Unlike GetDeliverText, no GameScript value is
	/// checked.
	/// </summary>
	public string GetQuestText(string name)
	{
		string text = string.Empty;
		switch (name)
		{
		case "Willow":
			text = "（ 完 成 ） 非 常 感 谢 ， " + N() + "！ 我 会 给 你 一 些 露 珠 ！ ";
			break;
		case "Dalton":
			text = "（ 完 成 ） 你 是 最 棒 的 ， " + N() + "！ 拿 去 这 些 露 珠 吧 ！ ";
			break;
		case "Dudley":
			text = "（ 完 成 ） 非 常 感 谢 ， " + N() + "。 给 你 ， 添 麻 烦 了 。 ";
			break;
		default:
			text = "（ 完 成 ） 谢 谢 ， " + N() + "！ 拿 去 这 些 露 珠 吧 。 ";
			break;
		}
		return text;
	}
	
	public string GetSellText(string name, string itemName, int q)
	{
		string text = string.Empty;
		text = "(Market Request) I'd like to buy " + q + " " + itemName + " at the Marketplace.";
		return text;
	}
	
	/// <summary>
	/// Food request with recipeName inserted into a Chinese sentence. Willow and Dalton have their
	/// own wording; all other names share the default.
	/// </summary>
	public string GetFoodText(string name, string recipeName)
	{
		string text = string.Empty;
		switch (name)
		{
		case "Willow":
			text = "（ 需 求 食 物 ） 我 需 要 " + recipeName + "， 请 带 来 酒 馆 ！ ";
			break;
		case "Dalton":
			text = "（ 需 求 食 物 ） 我 需 要 很 多 很 多 的 " + recipeName + "!";
			break;
		default:
			text = "（ 需 求 食 物 ） 我 要 吃 " + recipeName + "， 请 带 来 酒 馆 ！ ";
			break;
		}
		return text;
	}
	
	/// <summary>
	/// Routes to a specialised text builder by event id. It falls back to GetDialogueText when the
	/// id has no branch or the speaker is not the character the event belongs to. Ids 121 to 133
	/// are the 120 + curTownsfolk numbers used in GetHangoutText, each tied to one name. That
	/// character gets GetRomanceText with the current GameScript.tdc; anyone else gets ordinary
	/// dialogue.
	/// </summary>
	public string GetEventText(int eventId, string name)
	{
		string text = string.Empty;
		switch (eventId)
		{
		// Events 1, 5 and 24 send every speaker to their dedicated builder, passing the name along
		// unchanged.
		case 1:
			text = GetFarmersDayText(name);
			break;
		case 4:
			// Event 4 has its own text only for Dalton; every other speaker gets normal dialogue.
			if (name == "Dalton")
			{
				text = GetRareSlimeappleText(name);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 5:
			text = GetChickenEventText(name);
			break;
		case 24:
			text = GetCowEventText(name);
			break;
		// With id 121 and name "Willow", this calls GetRomanceText("Willow", tdc). The same id
		// with "Dalton" falls to GetDialogueText("Dalton").
		case 121:
			if (name == "Willow")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 122:
			if (name == "Dalton")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 123:
			if (name == "Dudley")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 124:
			if (name == "Laura")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 125:
			if (name == "Bubsy")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 126:
			if (name == "Ash")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 127:
			if (name == "Lilith")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 128:
			if (name == "Zana")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 129:
			if (name == "Terric")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 130:
			if (name == "Mel")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 131:
			if (name == "Maximilian")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 132:
			if (name == "Iris")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		case 133:
			if (name == "Stranger")
			{
				text = GetRomanceText(name, GameScript.tdc);
			}
			else
			{
				text = GetDialogueText(name);
			}
			break;
		// Every id without its own case, such as 0, 2, 3, 120, 134 or any negative value, ends
		// here.
		default:
			text = GetDialogueText(name);
			break;
		}
		return text;
	}
}
