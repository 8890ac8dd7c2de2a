/*
 * Two per-event dialogue tables, one for a chicken event and one for a cow event, each returning
 * one townsperson's line per call. Each method maps a speaker name to a townsfolk index from 1 to
 * 13 and stores it in curTownsfolk. If GameScript.townsfolkTalkedTo at that index is nonzero, it
 * serves a longer first set of lines; otherwise it serves a shorter repeat set. GameScript.tdc
 * picks the line within the set and is incremented on every call, so repeated calls walk through
 * the conversation. When a set runs out, "*" is returned. On the first set this also clears the
 * flag and queues the index in GameScript.townsfolkToAddHeartEXP, so the reward is queued once per
 * flagged conversation.
 */
using UnityEngine;

public partial class Dialogue
{
	/// <summary>
	/// Returns the chicken-event line at position GameScript.tdc for the named speaker, then
	/// advances tdc. This method never resets tdc, so it must be 0 before the first call of a
	/// conversation; otherwise the opening lines are skipped.
	/// </summary>
	public string GetChickenEventText(string name)
	{
		// Starts empty so an unrecognised name returns an empty string instead of a line.
		string text = string.Empty;
		// Reset before the switch so an unrecognised name leaves curTownsfolk at 0 rather than the
		// previous speaker's index. That path never reads townsfolkTalkedTo, yet tdc is still
		// incremented at the end.
		curTownsfolk = 0;
		switch (name)
		{
		case "Willow":
		{
			// Every named case sets its own fixed index (Willow 1 through Stranger 13) before
			// indexing townsfolkTalkedTo, so that array needs at least 14 entries.
			curTownsfolk = 1;
			// A nonzero flag selects the first-conversation lines. The default branch below clears
			// the flag, so later calls for this speaker fall through to the else set.
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "喔，小鸡旅客们来拜访我们了！";
					break;
				case 1:
					text = "我觉得那是些愚蠢的故事。";
					break;
				// Any tdc past the last numbered case lands here, so "*" marks that this speaker
				// has no lines left.
				default:
					text = "*";
					// Clearing the flag here, and not earlier, means the reward below is only
					// queued after the whole first set has been shown. If tdc keeps rising after
					// this, later calls take the else branch and hit its default, returning "*"
					// again without queuing anything.
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					// Stores which speaker finished. The index is kept for other code to read, and
					// a second speaker finishing before that read would overwrite it.
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				// Repeat lines use the same tdc positions from 0, so they only start at their
				// first line if tdc was reset between conversations.
				switch (GameScript.tdc)
				{
				case 0:
					text = "它们戴着小帽子，穿着小衣服，真可爱！";
					break;
				case 1:
					text = "我好想偷一个，把他关在我家里。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Dalton":
		{
			curTownsfolk = 2;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我不相信那些鸡。";
					break;
				case 1:
					// The result of TN() is spliced into the middle of the sentence, so it is
					// evaluated each time this line is produced.
					text = "它们像是要来霸占我们的地盘的样子" + TN() + "!";
					break;
				case 2:
					text = "我是不是该拿把剑提防着一点?我们还可以像以前一样上战场！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "那只鸡一直盯着你的房子看。";
					break;
				case 1:
					// N() is called while building the string, so its value is taken at the moment
					// the line is requested.
					text = "别担心，" + N() + "。我会在后面护着你的！";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Dudley":
		{
			curTownsfolk = 3;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我的旧农场有很多鸡。你还记得它们吗？";
					break;
				case 1:
					text = "它们以前追着你到处跑的。你有一次还哭着跑过来说有一只鸡啄了你！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "追赶小鸡时别忘了冲刺。";
					break;
				case 1:
					text = "你跑得越快，你能抓住的就越多！";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Laura":
		{
			curTownsfolk = 4;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "哦，我的天哪……";
					break;
				case 1:
					text = "你看见城镇广场上的那些鸡了吗！？我爱小鸡。";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				// Laura's repeat set has a single numbered case, so the conversation is one line
				// and returns "*" at tdc 1.
				switch (GameScript.tdc)
				{
				case 0:
					text = "我们应该一起养一只！！！";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Bubsy":
		{
			curTownsfolk = 5;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "鸡是劣等鸟类，我对它们没兴趣。";
					break;
				case 1:
					text = "它们脏兮兮的，眼珠都凸出来的，发出的声音惹人烦，我讨厌它们。";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "不，我才不要参加这场所谓的“鸡之狂潮”。";
					break;
				case 1:
					text = "你看见这些羽毛了吗？我可不愿意摔一跤，把自己弄得脏兮兮的。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Ash":
		{
			curTownsfolk = 6;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我没有告诉过任何人，但是……";
					break;
				case 1:
					text = "我很害怕鸡。";
					break;
				case 2:
					text = "我真的很怕，好吗！？它们的眼睛太……暴露了……难以形容。";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我对鸟类都没有好感。";
					break;
				case 1:
					text = "啊……别把我刚才说的告诉巴布西。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Lilith":
		{
			curTownsfolk = 7;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "哦吼！今天要来一场鸡之狂潮！";
					break;
				case 1:
					text = "我最喜欢追小鸡，然后抓住它们。";
					break;
				case 2:
					text = "喔！我打赌我可以用火环术抓住一个！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "你觉得会有一只鸡愿意做我的宠物吗？";
					break;
				case 1:
					text = "我要去问问！";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Zana":
		{
			curTownsfolk = 8;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我觉得我要静观其变。";
					break;
				case 1:
					text = "兽人……爱吃小动物。";
					break;
				case 2:
					text = "...";
					break;
				case 3:
					text = "……特别是美味的小鸡。";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我的胃整天都在咕咕叫。";
					break;
				case 1:
					text = "那些小鸡看起来真的很……可爱。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Terric":
		{
			curTownsfolk = 9;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "陛下！哦，伟大的英雄！请救救我！";
					// Unlike the other speakers, Terric's lines also call Portrait with a key, and
					// each one that needs it repeats the call. The "*" cases make no Portrait
					// call.
					Portrait("TerricScared");
					break;
				case 1:
					text = "我被这只邪恶的野兽袭击了！";
					Portrait("TerricScared");
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					// The repeat line also sets the portrait, since this branch is reached without
					// passing through the first set.
					text = "AHHHHHHHHHHHHHHHHHH!!!!";
					Portrait("TerricScared");
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Mel":
		{
			curTownsfolk = 10;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "那些鸡看起来很可爱，但也有点……不吉利。";
					break;
				case 1:
					text = "我都不知道鸡居然到世界各地去建立了殖民地。";
					break;
				case 2:
					text = "我想你每天都能学到新东西！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "鸡很好，但我更喜欢兔子。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Maximilian":
		{
			curTownsfolk = 11;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "哦，天哪……那些鸡又回来了。";
					break;
				case 1:
					text = "我父母以前在亚历山大城南部有一所房子。";
					break;
				case 2:
					text = "我们的家被洗劫一空，城镇几乎被摧毁，都是那些到处乱窜的鸡干的！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "嗯……鸡一到，道顿就给了我一把剑。";
					break;
				case 1:
					text = "我没有多少战斗经验……";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Iris":
		{
			curTownsfolk = 12;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "噢！真是场盛大的活动" + TN() + "!";
					break;
				case 1:
					text = "那些鸡看起来很漂亮。我们要自己杀鸡吗？";
					break;
				case 2:
					text = "我一直都是让厨师为我准备饭菜的。我好兴奋，终于可以自己做了！";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我有一把仪式用刀。你想看看嘛？";
					break;
				case 1:
					text = "噢！我还有一些美味的香草和香料！";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		case "Stranger":
		{
			curTownsfolk = 13;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我有感知黑暗存在的能力。";
					break;
				case 1:
					text = "你我的身体里有，所有的生命体里都有。";
					break;
				case 2:
					text = "但是……那些鸡……";
					break;
				case 3:
					text = "我从来没有感觉到过如此强大的黑暗。";
					break;
				default:
					text = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					text = "我发誓再也不参加战斗了。";
					break;
				case 1:
					text = "如果它们袭击我们，我会躲到别的安全的地方去。";
					break;
				default:
					text = "*";
					break;
				}
			}
			break;
		}
		}
		// Runs for every name, known or not, and after the default branch too. Each call therefore
		// moves one position forward, and the caller decides when to stop, for example on seeing
		// "*".
		GameScript.tdc++;
		// The result is empty for an unknown name, "*" once a set is exhausted, and otherwise the
		// line for the current position.
		return text;
	}

	/// <summary>
	/// Cow-event version of the chicken method. It uses the same index mapping, the same flag
	/// check, the same tdc stepping, and the same one-time clearing and reward queuing at "*"; only
	/// the lines differ. The same precondition holds: tdc must be 0 when a new conversation begins.
	/// </summary>
	public string GetCowEventText(string name)
	{
		string result = string.Empty;
		// Cleared up front for the same reason as in the chicken method: a name not listed below
		// must not keep the previous speaker's index.
		curTownsfolk = 0;
		switch (name)
		{
		case "Willow":
		{
			curTownsfolk = 1;
			// Willow is index 1 here too. Both methods must agree on index per speaker, because
			// they share the same townsfolkTalkedTo array.
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "噢，那个可怜的牧牛人。他所有的牛都跑掉了！";
					break;
				case 1:
					result = "他们真的用热气球飞到了其他的地方去吗？";
					break;
				case 2:
					result = "谁知道奶牛会这么淘气！";
					break;
				default:
					result = "*";
					// The flag is cleared only at the end of the first set. If the caller stops
					// early, the flag stays nonzero, and the next conversation starts the first
					// set again, provided tdc was reset.
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "嘿？想知道谁发出的哞最响吗？";
					break;
				case 1:
					// A line can be any string except "*"; returning "*" mid-set would look to a
					// caller like the end of the conversation.
					result = "MOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO!!!!!!";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Dalton":
		{
			curTownsfolk = 2;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "奶牛真是一种了不起的动物。";
					break;
				case 1:
					result = "我好想有一天可以骑着一头去战斗。";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "很明显，奶牛挤出黄金奶是很难得的。";
					break;
				case 1:
					result = "它可能看起来很像普通的牛奶，但品质更好！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Dudley":
		{
			curTownsfolk = 3;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "哦，那个牧牛人真是不知好歹。";
					break;
				case 1:
					result = "大家都知道牛的脾气很暴躁的。";
					break;
				case 2:
					result = "如果我是一个牧牛人，我的头发会比现在还要白！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "我小的时候，我的父母曾经在他们的农场上养过一头奶牛。";
					break;
				case 1:
					// Dudley's repeat set runs to tdc 2, so it returns "*" at tdc 3, one step
					// later than most repeat sets.
					result = "不知道怎么搞的，太阳一出来，她就爬到屋顶上哞哞叫。";
					break;
				case 2:
					result = "真是……要把她弄下来可真是不容易。";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Laura":
		{
			curTownsfolk = 4;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "嘿！那头幽灵奶牛又在说什么吓唬人的事情了？";
					break;
				case 1:
					result = "Moo!";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "我从道顿那里把那只偷了过来。";
					break;
				case 1:
					result = "他一上午都在说这件事……";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Bubsy":
		{
			curTownsfolk = 5;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "奶牛产的奶对我强壮的骨骼和柔软的羽毛来说是很好的营养。";
					break;
				case 1:
					result = "我非常感激这些动物。没有它们，我的色彩不会如此鲜艳。";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "嗯？别傻站着不动。";
					break;
				case 1:
					result = "去帮帮那个牧牛人找到他的奶牛！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Ash":
		{
			curTownsfolk = 6;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "我曾经救过一头困在魔尘矿井里的牛。";
					break;
				case 1:
					result = "她掉进了那个近100英尺深的地方。";
					break;
				case 2:
					result = "我们用了20个矿工才把她救出来！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "别忘了喝你的牛奶，" + N() + ".";
					break;
				case 1:
					result = "强壮的骨头造就强壮的英雄！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Lilith":
		{
			curTownsfolk = 7;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					// Here N() comes first in the concatenation, so the line opens with its value.
					result = N() + "！你必须去帮帮那个可怜的牧牛人！";
					break;
				case 1:
					result = "我听说牛喜欢躲在东西后面。比方说树木，或者建筑物。";
					break;
				case 2:
					result = "我打赌有一些一定是躲在港口城市德卢卡！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					// Lilith's repeat set is a single line, so a second call already returns "*".
					result = "我想来一场奶牛狩猎！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Zana":
		{
			curTownsfolk = 8;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "我的部落以前在农场上养过一群奶牛。";
					break;
				case 1:
					result = "兽人实际上与牛有着紧密的联系。他们是兽人最好的朋友！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "我小的时候养过一头宠物牛。";
					break;
				case 1:
					result = "她的名字叫穆奇。";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Terric":
		{
			curTownsfolk = 9;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "嗯？你喜欢奶牛啊？不，它们又肥又慢。";
					break;
				case 1:
					result = "我最喜欢的坐骑是一匹强壮的快马。";
					break;
				case 2:
					result = "你知道吗，我以前还是一个意气风发的骑士的时候我有过一匹。";
					break;
				// Terric's first set has four numbered lines, so the reward is queued on the fifth
				// call, at tdc 4.
				case 3:
					result = "哦，真怀念那段日子啊……";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "你能想象骑着牛去打仗吗？";
					break;
				case 1:
					result = "那会让人看起来像个傻瓜！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Mel":
		{
			curTownsfolk = 10;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "奶牛身上有美丽的黑白花纹。";
					break;
				case 1:
					// Returned as written, like any other line; this method does nothing special
					// with it.
					result = "#!";
					break;
				case 2:
					result = "我应该把它们的这个设计融入一件装饰品中！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "嗯……道顿一遍又一遍地给我讲同一个关于奶牛的笑话。";
					break;
				case 1:
					result = "你能不能叫他停下来？";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Maximilian":
		{
			curTownsfolk = 11;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "老实说，我为那家伙感到难过。";
					break;
				case 1:
					result = "如果我所有的魔兽塔罗牌都从我身边跑掉的话，我会很难过。";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "希望你今天过得愉快，" + N() + ".";
					break;
				case 1:
					result = "记住，你是拯救了索伦的英雄。每隔一段时间放松一下！";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Iris":
		{
			curTownsfolk = 12;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "哇，那个牧牛人的奶牛真漂亮。";
					break;
				case 1:
					result = "我想用一万颗露珠从他那儿买一头。";
					break;
				case 2:
					result = "我一直想靠近点看一看！";
					break;
				default:
					result = "*";
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "你认为他会接受我的好意吗？";
					break;
				case 1:
					result = "也许我应该出两万……";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		case "Stranger":
		{
			curTownsfolk = 13;
			if (GameScript.townsfolkTalkedTo[curTownsfolk] != 0)
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "城镇广场上的那个动物是什么？";
					break;
				case 1:
					result = "我听说他们生产一种营养丰富的饮料。";
					break;
				case 2:
					result = "我很想尝尝这种饮料。";
					break;
				default:
					result = "*";
					// Stranger is index 13, the highest used, which fixes the minimum
					// townsfolkTalkedTo length at 14.
					GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
					// Index 13 is written only on this first-set exit. The repeat set's default
					// below leaves the queued value unchanged.
					GameScript.townsfolkToAddHeartEXP = curTownsfolk;
					break;
				}
			}
			else
			{
				switch (GameScript.tdc)
				{
				case 0:
					result = "哦？它们叫做奶牛？";
					break;
				case 1:
					result = "他们有一种非常平和而有趣的能量。";
					break;
				default:
					result = "*";
					break;
				}
			}
			break;
		}
		}
		// Advanced after the switch, so the value read above is the position before this call. The
		// next call sees it one higher, whatever was returned.
		GameScript.tdc++;
		// An unrecognised name returns the empty initial value while still consuming a tdc step.
		return result;
	}
}
