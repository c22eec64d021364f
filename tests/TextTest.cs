/*
 * Checks that every text id resolves to real text that string.Format accepts with the recorded
 * argument count per id, and that renaming the player to a listed word stores and shows it masked.
 * A text equal to its id in brackets counts as absent.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>Texts, names and the word filter.</summary>
public class TextTest : SceneTest
{
    /// <summary>
    /// id:n — the fewest arguments any caller formats that text with (src's string.Format calls).
    /// </summary>
    private const string FormatIds =
        "19:3 20:2 33:3 36:1 76:3 77:2 88:0 95:1 120:1 151:3 161:1 174:2 186:2 189:2 190:2 198:2 199:0 200:2 201:0 " +
        "203:3 211:2 212:2 220:2 238:0 242:3 243:1 248:2 249:1 255:1 263:3 264:3 265:2 267:1 271:1 280:1 295:4 301:0 " +
        "302:2 305:1 306:1 307:0 308:1 309:1 319:2 345:1 372:1 373:2 374:1 396:1 397:1 399:1 400:1 425:1 427:1 436:2 " +
        "437:2 439:1 440:1 442:1 443:1 444:1 445:2 448:2 449:2 450:2 463:2 467:1 468:1 469:2 470:2 471:1 473:2 474:2 " +
        "476:2 482:1 483:1 484:1 485:1 486:1 487:1 490:2 491:1 496:1 497:1 498:1 502:2 507:2 508:1 511:2 513:2 515:2 " +
        "517:3 519:2 521:2 524:1 527:2 528:2 533:1 535:2 538:1 539:2 540:2";

    private const string EventFormatIds = "6:1 7:7 8:7 10:1 11:2";

    /// <summary>
    /// Turns space-separated id:count pairs into a map, so "19:3 20:2" gives 19→3 and 20→2; a
    /// repeated id keeps its last count.
    /// </summary>
    private static Dictionary<int, int> Parse(string ids)
    {
        Dictionary<int, int> map = new Dictionary<int, int>();
        foreach (string pair in ids.Split(' '))
        {
            string[] parts = pair.Split(':');
            map[int.Parse(parts[0])] = int.Parse(parts[1]);
        }
        return map;
    }

    private static void CheckText(string text, int id, int argCount)
    {
        Assert.False(string.IsNullOrEmpty(text) || text == "[" + id + "]", "no text for " + id);
        object[] args = new object[argCount];
        Array.Fill(args, "x");
        // Throws FormatException if the text uses a placeholder index at or past argCount, such as
        // "{1}" with one argument.
        string.Format(text, args);
        // With no arguments no brace may appear at all, so even an escaped brace fails here.
        if (argCount == 0)
        {
            Assert.DoesNotContain("{", text);
        }
    }

    [Fact]
    public void EveryTextFormatsWithTheArgumentsItsCallersPass()
    {
        Dictionary<int, int> formats = Parse(FormatIds);
        int count = 0;
        // Absent ids are skipped, and present ids missing from the table must take no arguments.
        for (int id = 0; id < 1000; id++)
        {
            string text = LgManager.GetLgById(id);
            if (text == "[" + id + "]")
            {
                continue;
            }
            count++;
            CheckText(text, id, formats.TryGetValue(id, out int n) ? n : 0);
        }
        // More than 250 present texts are required, so a lookup that resolves nothing cannot pass.
        Assert.True(count > 250);
        // A listed id that the scan skipped as absent still fails the no-text check here.
        foreach (KeyValuePair<int, int> kv in formats)
        {
            CheckText(LgManager.GetLgById(kv.Key), kv.Key, kv.Value);
        }
        // Event descriptions use a separate lookup with their own id table.
        foreach (KeyValuePair<int, int> kv in Parse(EventFormatIds))
        {
            CheckText(LgManager.GetEventDes(kv.Key), kv.Key, kv.Value);
        }
    }

    [Fact]
    public void RenamingToAListedWordShowsItMasked()
    {
        NewGame();
        string surname = PeopleName.GetSurName(Self.SurnameId);
        Do("call Game/funcUI GuanXiClick");
        string cell = CellOf("Game/guanxi/list", Self);
        // Clicking the player's own cell with -1 opens the name input prefilled with the current
        // name.
        Do("call " + cell + " BtnClick -1");
        Assert.Contains("Game/inputUI/plane/inputNode/InputField [input]: " + Self.GetNamestr(), Screen);

        Do("type Game/inputUI/plane/inputNode/InputField 混蛋", "call Game/inputUI BtnClickEvent 0");

        // Confirming closes the input, and both the stored name and the list cell show the masked
        // form.
        Assert.Equal(surname + "**", Self.GetName());
        Assert.Contains(cell + "/text1: " + surname + "**", Screen);
        Assert.False(Game.Instance.InputUI.gameObject.activeSelf);
    }
}
