/*
 * Plays the number tasks through the screen: binary shelves filled from two baskets, lamp rows
 * typed in decimal, hex numbers answered in binary, binary numbers answered with hex tiles, a tile
 * puzzle, and a phone whose parts unlock a keypad. Helpers work out each right answer from the
 * labels on screen, so a test can answer a number right or wrong on purpose. Each right number
 * adds one heart to those carried in. Empty slots or fields and checks with no right answer bring
 * warnings, and the latter lock the answers until popravi.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TaskTests : Playing
{
    /// <summary>Fills a shelf's five slots with the number's bits, or with their opposites.</summary>
    void Shelve(int shelf, bool right)
    {
        // For example, a label of 13 gives "1101", padded to "01101". With right true, slot 0
        // takes BasketZero and slots 1 and 2 take BasketOne. Shelf 1's slots are colliders5 to
        // colliders9.
        string bits = Convert.ToString(int.Parse(Text("polica" + (shelf + 1))), 2).PadLeft(5, '0');
        for (int slot = 0; slot < 5; slot++)
        {
            Do($"drag {((bits[slot] == '1') == right ? "BasketOne" : "BasketZero")} colliders{shelf * 5 + slot}");
        }
    }

    [Fact]
    public void ShelvesWithOneRightNumberPassWithItsPoint()
    {
        Open(10, "", "prvic");
        // One right shelf and two wrong ones give check1, x2 and x3, and one heart when none are
        // carried in.
        Shelve(0, true);
        Shelve(1, false);
        Shelve(2, false);
        Do("click preveri");
        Assert.NotNull(Seen("check1"));
        Assert.NotNull(Seen("x2"));
        Assert.NotNull(Seen("x3"));
        Assert.Equal("1", Text("stSrckov"));
        Do("click naslednjaScena");
        Assert.Equal(11, Scene);
        Assert.Equal("1", Text("stSrckov"));
    }

    [Fact]
    public void ShelfItemsSnapToAFreeSlotAndAreGoneElsewhere()
    {
        Open(10);
        // The second drop lands on a taken slot, so only the first item, pereca, stays.
        Do("drag BasketZero colliders0", "drag BasketOne colliders0");
        Assert.Equal("pereca, at (0, 6)", Seen("pereca(Clone)"));
        Assert.Null(Seen("slanik(Clone)"));
        // A drop onto the shelf label instead of a slot leaves no item.
        Do("drag BasketOne polica1");
        Assert.Null(Seen("slanik(Clone)"));
        Do("drag colliders0 colliders1");
        Assert.Equal("pereca, at (2, 6)", Seen("pereca(Clone)"));
        Do("click preveri");
        Assert.NotNull(Seen("opozoriloZasedenost"));
    }

    [Fact]
    public void ShelvesWithNoRightNumberLockUntilCorrected()
    {
        Open(10);
        Shelve(0, false);
        Shelve(1, false);
        Shelve(2, false);
        Do("click preveri", "drag colliders0 polica1");
        Assert.NotNull(Seen("opozoriloPravilnost"));
        Assert.Null(Seen("naslednjaScena"));
        // Three shelves of five items make 15 copies. While locked, the drag removes none; after
        // popravi it removes one.
        Assert.Equal(15, game.Screen().Split('\n').Count(line => line.Contains("(Clone)")));
        Do("click popravi", "drag colliders0 polica1");
        Assert.Equal(14, game.Screen().Split('\n').Count(line => line.Contains("(Clone)")));
    }

    /// <summary>A row's value from its six lamps, the first worth 32.</summary>
    int Row(int row)
    {
        // Lamp numbers run row·6+lamp, and each lamp is worth 32 >> lamp. For example, lamps on,
        // off, on, off, off, on give 32+8+1 = 41.
        return Enumerable.Range(0, 6).Sum(lamp => Seen("lucka" + (row * 6 + lamp)) == "on_lucka" ? 32 >> lamp : 0);
    }

    [Fact]
    public void LampRowsInDecimalAddToTheHeartsCarriedIn()
    {
        Open(11, "2", "prvic");
        // Two right rows and one off by one give check, check and cross, so 2 carried in + 2 = 4
        // hearts.
        Do("type pecica1 " + Row(0), "type pecica2 " + Row(1), "type pecica3 " + (Row(2) + 1), "click preveri");
        Assert.NotNull(Seen("check1"));
        Assert.NotNull(Seen("check2"));
        Assert.NotNull(Seen("x3"));
        Assert.Equal("4", Text("stSrckov"));
        Do("click naslednjaScena");
        Assert.Equal(12, Scene);
        Assert.Equal("4", Text("stSrckov"));
    }

    [Fact]
    public void LampsWarnOfAnEmptyFieldAndLetNoRightRowBeCorrected()
    {
        Open(11, "2");
        Do("type pecica1 " + Row(0), "click preveri");
        Assert.NotNull(Seen("opozoriloZasedenost"));
        // With no row right, the check warns and locks pecica1. After popravi, one right row gives
        // 2+1 = 3.
        Do("type pecica2 " + (Row(1) + 1), "type pecica3 " + (Row(2) + 1), "type pecica1 " + (Row(0) + 1), "click preveri");
        Assert.NotNull(Seen("opozoriloPravilnost"));
        Assert.EndsWith("locked", Seen("pecica1"));
        Do("click popravi", "type pecica1 " + Row(0), "click preveri");
        Assert.Equal("3", Text("stSrckov"));
    }

    /// <summary>The binary of a hex number shown in the label.</summary>
    string Binary(string label, int flip = 0)
    {
        // For example, a label of "1F" with flip 1 gives 0x1F ^ 1 = 30, so "11110": a wrong
        // answer, since the flip changes the lowest bit.
        return Convert.ToString(Convert.ToInt32("0" + Text(label), 16) ^ flip, 2);
    }

    [Fact]
    public void BinaryAnswersToHexNumbersAddToTheHearts()
    {
        Open(16, "5", "prvic");
        // The second answer is flipped, so it gets a cross, and 5 + 2 = 7 hearts.
        Do("type VnosnoPolje1 " + Binary("bookText1"), "type VnosnoPolje2 " + Binary("bookText2", 1), "type VnosnoPolje3 " + Binary("bookText3"), "click preveri");
        Assert.NotNull(Seen("Checkmark1"));
        Assert.NotNull(Seen("krizec2"));
        Assert.NotNull(Seen("Checkmark3"));
        Assert.Equal("7", Text("heartsText"));
        Do("click naslednjaScena");
        Assert.Equal(17, Scene);
        Assert.Equal("7", Text("heartsText"));
    }

    [Fact]
    public void BinaryFieldsKeepOnlyZerosAndOnesAndSixteenOfThem()
    {
        Open(16, "5");
        // "1a0 b1" keeps only its zeros and ones, "101", and twenty ones are cut to sixteen. The
        // third field stays empty, so the check warns.
        Do("type VnosnoPolje1 1a0 b1", "type VnosnoPolje2 " + new string('1', 20), "click preveri");
        Assert.Equal("[101]", Seen("VnosnoPolje1"));
        Assert.Equal("[" + new string('1', 16) + "]", Seen("VnosnoPolje2"));
        Assert.NotNull(Seen("opozoriloZasedenost"));
    }

    [Fact]
    public void HexTilesOnTheSlotsAnswerTheBinaryNumbers()
    {
        Open(17, "1", "prvic");
        for (int number = 0; number < 3; number++)
        {
            // For example, a label of "101010" is 42, shown as "002A". Each digit is dragged from
            // its tile to slot number·4+digit, so number 2's last digit goes to colliders11. The
            // second number is XORed with 1 to make it wrong.
            string hex = (Convert.ToInt32("0" + Text("bookText" + (number + 1)), 2) ^ (number == 1 ? 1 : 0)).ToString("X4");
            for (int digit = 0; digit < 4; digit++)
            {
                Do($"drag dragItems{hex[digit]} colliders{number * 4 + digit}");
            }
        }
        Do("click preveri");
        Assert.NotNull(Seen("Checkmark1"));
        Assert.NotNull(Seen("krizec2"));
        Assert.NotNull(Seen("Checkmark3"));
        Assert.Equal("3", Text("heartsText"));
        Do("click naslednjaScena");
        Assert.Equal(18, Scene);
        Assert.Equal("3", Text("stSrckov"));
    }

    [Fact]
    public void APressOnATileMakesACopyThatMovesAndCanBeDraggedOff()
    {
        Open(17, "1");
        // The tile itself stays at (20, -4), and a copy lands on the slot and then follows the
        // next drag. Dropped on a label, the copy is gone, so the check finds an empty slot.
        Do("drag dragItemsA colliders0");
        Assert.Equal("A, at (20, -4)", Seen("dragItemsA"));
        Assert.Equal("A, at (0, 6)", Seen("prefab_1_dragItemsA"));
        Do("drag colliders0 colliders1");
        Assert.Equal("A, at (2, 6)", Seen("prefab_1_dragItemsA"));
        Do("drag colliders1 bookText1", "click preveri");
        Assert.Null(Seen("prefab_1_dragItemsA"));
        Assert.NotNull(Seen("opozoriloZasedenost"));
    }

    [Fact]
    public void PuzzleWithEachTileOnItsOwnSlotMakesJernejHappy()
    {
        Open(20, "6", "prvic");
        for (int tile = 0; tile < 12; tile++)
        {
            // {tile:X} gives 0 to 9, then A and B for tiles 10 and 11, so tile n goes on slot n.
            Do($"drag dragItems{tile:X} colliders{tile}");
        }
        // After the check, dragging tile 0 no longer moves it.
        Do("click preveri", "drag colliders0 colliders1");
        Assert.NotNull(Seen("jernej_vesel"));
        Assert.Null(Seen("jernej_zalosten"));
        Assert.Equal("0, at (0, 6)", Seen("dragItems0"));
        Do("click naslednjaScena");
        Assert.Equal(21, Scene);
        Assert.Equal("6", PlayerPrefs.GetString("skupneTocke"));
    }

    [Fact]
    public void PuzzleTilesGoBackFromATakenSlotOrOffTheBoard()
    {
        Open(20, "6");
        // Tile 1, dropped on the slot that tile 0 holds, goes back to (2, -4). Tile 0, dragged off
        // the board, goes back to (0, -4).
        Do("drag dragItems0 colliders1", "drag dragItems1 colliders1");
        Assert.Equal("1, at (2, -4)", Seen("dragItems1"));
        Do("drag colliders1 stSrckov");
        Assert.Equal("0, at (0, -4)", Seen("dragItems0"));
        Do("click preveri");
        Assert.NotNull(Seen("jernej_zalosten"));
        Assert.NotNull(Seen("naslednjaScena"));
    }

    [Fact]
    public void PhonePartsAreMarkedAndOnlyAllRightBringTheKeypad()
    {
        Open(22, "3");
        // "0011" shows as [11] and is locked after the check, while TretjiDel 8 gets a cross.
        // Without the keypad, tapping a digit writes nothing.
        Do("type PrviDel 0011", "type DrugiDel 53", "type TretjiDel 8", "type CetrtiDel 001010", "click preveri", "tap stevilka1");
        Assert.Equal("[11] locked", Seen("PrviDel"));
        Assert.NotNull(Seen("krizec3"));
        Assert.Null(Seen("poklici"));
        Assert.Equal("", Text("besedilo"));
        // "009" is right, so leading zeros do not stop a part from passing. With every part right,
        // poklici appears.
        Do("type TretjiDel 009", "click preveri");
        Assert.NotNull(Seen("kljukica3"));
        Assert.NotNull(Seen("poklici"));
    }

    void Dial(string digits)
    {
        foreach (char digit in digits)
        {
            // An 'x' stands for a tap on delete.
            Do(digit == 'x' ? "tap delete" : "tap stevilka" + digit);
        }
    }

    [Fact]
    public void KeypadSpacesTheNumberAndAWrongNumberIsCleared()
    {
        Open(22, "3");
        Do("type PrviDel 11", "type DrugiDel 53", "type TretjiDel 9", "type CetrtiDel 1010", "click preveri");
        // A space follows every third digit, so "1153" shows "115 3".
        Dial("1153");
        Assert.Equal("115 3", Text("besedilo"));
        // Two deletes take off "5" and "3", and the space goes with them, leaving "11".
        Dial("xx");
        Assert.Equal("11", Text("besedilo"));
        Do("click poklici");
        // A wrong number shows a message, clears the display and stays in scene 22.
        Assert.NotEqual("", Text("napacnaTelefonska"));
        Assert.Equal("", Text("besedilo"));
        Assert.Equal(22, Scene);
    }

    [Theory]
    [InlineData("4", 23)]
    [InlineData("5", 24)]
    [InlineData("9", 25)]
    public void RightNumberCallsTheEndingForTheHearts(string hearts, int ending)
    {
        Open(22, hearts);
        Do("type PrviDel 11", "type DrugiDel 53", "type TretjiDel 9", "type CetrtiDel 1010", "click preveri");
        Dial("115391010");
        Assert.Equal("115 391 010", Text("besedilo"));
        Do("click poklici");
        Assert.Equal(ending, Scene);
    }
}
