/*
 * Tests that drive the whole networked game through the scene's buttons and pointer input,
 * stepping the engine a frame at a time with Prefabs.Frames. Most tests call Start, which seeds
 * Random so every deal repeats, hosts, adds joining clients and can deal; the scene and its GameD
 * stay in fields that the helpers read. Other players act by calling commands directly on their
 * player objects, fetched through Player, and TurnOf uses those commands to move the turn along.
 * The assertions then read parents, positions and UI texts once enough frames have passed for the
 * game to react.
 */
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as the start builds it, driven through the scene's buttons and the stand-in's input.
/// Other players' moves are the commands on their player objects that the network would deliver.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Replaced by Start or by a test that builds its own scene; game is only set by Start, so
    /// tests that skip Start read scene.gameD instead.
    /// </summary>
    DomiScene scene;
    GameD game;

    // A scene, with the given players (the host first) and the tiles dealt if asked.
    void Start(int players, bool deal)
    {
        // A fixed seed makes the deal repeat on every run, so tests can pick tiles by index and
        // expect fixed counts and turns.
        Random.InitState(7);
        scene = new DomiScene();
        game = scene.gameD;
        // Frames run before the first click so the new scene's components have started, and again
        // after the clicks so joining and dealing take effect.
        Prefabs.Frames(2);
        scene.Click("host");
        // The host is player 0, so clients are added from 1; with players = 1 no client joins.
        for (int i = 1; i < players; i++)
        {
            scene.Click("join");
        }
        if (deal)
        {
            scene.Click("deal");
        }
        Prefabs.Frames(2);
    }

    /// <summary>
    /// Mirror keeps NetworkServer.connections as a dictionary keyed by connection id, so Player
    /// looks players up by id and still finds player 2 after player 1 has left.
    /// </summary>
    static PlayerDomiD Player(int number)
    {
        return NetworkServer.connections[number].identity.GetComponent<PlayerDomiD>();
    }

    // The other players pass until it is this player's turn.
    void TurnOf(int number)
    {
        // Each pass goes through the command of whoever holds the turn, so the turn moves just as
        // if that client had passed.
        while (game.Turno != number)
        {
            Player(game.Turno).CmdCambiarTurno();
        }
        Prefabs.Frames(1);
    }

    /// <summary>
    /// Only direct children are returned, in hierarchy order, so with the seeded deal an index
    /// always names the same tile.
    /// </summary>
    static List<GameObject> Tiles(GameObject set)
    {
        List<GameObject> tiles = new List<GameObject>();
        foreach (Transform t in set.transform)
        {
            tiles.Add(t.gameObject);
        }
        return tiles;
    }

    // Presses on a tile, drags it to a point of the table and lets go.
    static void Drag(GameObject tile, Vector3 to)
    {
        // The pointer is placed over the tile first, so the press in Prefabs.Drag lands on it.
        Prefabs.PointAt(tile.transform.position);
        Prefabs.Drag(to);
    }

    /// <summary>
    /// A press held for one frame and released on the next frame, with no movement, so it counts as
    /// a click and not a drag.
    /// </summary>
    static void Click(GameObject tile)
    {
        Prefabs.PointAt(tile.transform.position);
        Input.mouseButton = true;
        Prefabs.Frames(1);
        Input.mouseButton = false;
        Prefabs.Frames(1);
    }

    [Fact]
    public void NameAndAddressMakeTheLabelAndAnEmptyAddressIsLoopback()
    {
        scene = new DomiScene();
        Prefabs.Frames(1);
        // The label is the typed name, a dash and the player number, as the later asserts show
        // ("Ana-0", "Ana-1").
        scene.TypeName("Ana");
        scene.TypeAddress("localhost");
        Assert.Equal("localhost", scene.manager.networkAddress);
        scene.TypeAddress("");
        scene.Click("host");
        scene.Click("join");
        Assert.Equal("127.0.0.1", scene.manager.networkAddress);
        Assert.Equal("Ana-0", Player(0).PlayerNameText.text);
        Assert.Equal("Ana-1", Player(1).PlayerNameText.text);

        // Start builds a fresh scene with no name typed, so the label falls back to "Jugador-0".
        Start(1, false);
        Assert.Equal("Jugador-0", Player(0).PlayerNameText.text);
    }

    [Fact]
    public void HostingPutsPlayer0OnTheTrayAndShowsTheAdminPanel()
    {
        Start(1, false);
        Assert.Same(GameObject.Find("PanelBandeja").transform, Player(0).transform.parent);
        Prefabs.Near(GameObject.Find("PlayerPosition0").transform.position, Player(0).transform.position);
        Assert.True(scene.panelserver.activeSelf);
    }

    [Fact]
    public void JoiningNumbersThePlayersAndNeedsAHost()
    {
        Start(3, false);
        Assert.Equal(2, Player(2).playerNumber);
        Prefabs.Near(GameObject.Find("PlayerPosition1").transform.position, Player(1).transform.position);
        Prefabs.Near(GameObject.Find("PlayerPosition2").transform.position, Player(2).transform.position);
        // Three players have joined but nothing is dealt, so this panel is still hidden.
        Assert.False(game.PanelOtrosClientes2.activeSelf);

        // A fresh scene with no host: pressing join alone must leave the server with no
        // connections.
        scene = new DomiScene();
        Prefabs.Frames(1);
        scene.Click("join");
        Assert.Empty(NetworkServer.connections);
    }

    [Fact]
    public void OnePlayerGameIsDealtAtOnce()
    {
        scene = new DomiScene();
        Prefabs.Frames(1);
        scene.Click("solo");
        Prefabs.Frames(2);
        // Solo deals 18 tiles to the hand and leaves 10 in the pile, which accounts for all 28.
        Assert.Equal(18, Tiles(scene.gameD.setPiecesMisFichas).Count);
        List<GameObject> pile = Tiles(scene.gameD.setPiecesRobarFichas);
        Assert.Equal(10, pile.Count);
        // The expected angles go through Quaternion.Euler so they are in the same form the
        // transform reports.
        Assert.All(pile, t => Prefabs.Near(Quaternion.Euler(90, 90, 90).eulerAngles, t.transform.eulerAngles));
        Assert.Equal("", scene.gameD.TextTurno.text);
        Assert.True(scene.BotonFicha.activeInHierarchy);
        Assert.False(scene.panelserver.activeSelf);
    }

    [Theory]
    [InlineData(1, 18)]
    [InlineData(2, 10)]
    [InlineData(3, 7)]
    [InlineData(4, 5)]
    [InlineData(5, 4)]
    public void DealingGivesEachPlayerTilesByTheirCount(int players, int each)
    {
        Start(players, true);
        Assert.Equal(each, Tiles(game.setPiecesMisFichas).Count);
        // The pile holds what is left of the 28 tiles, e.g. 3 players × 7 leaves 7 and 5 players ×
        // 4 leaves 8.
        Assert.Equal(28 - players * each, Tiles(game.setPiecesRobarFichas).Count);
        // listJ has one owner entry per dealt tile, and the last player to join (players - 1) must
        // own exactly each of them.
        Assert.Equal(each, game.listJ.FindAll(owner => owner == players - 1).Count);
        Assert.Equal("numerojugadores" + players, game.TextNumJ.text);
        Assert.Equal("numfichas" + each, game.Textnumfichas.text);
        Assert.Equal("iniciaTurno" + game.iniciaTurno, game.TextiniciaTurno.text);
        Assert.Equal("0", game.TextPlayernum.text);
        // One player has no turn text; otherwise the text depends on whether the host or another
        // player holds the turn.
        Assert.Equal(players == 1 ? "" : game.Turno == 0 ? "Es tu turno ..." : "Es el turno de " + game.Turno, game.TextTurno.text);
        Assert.False(scene.panelserver.activeSelf);
        Assert.True(game.PanelJuego.activeSelf);
        Assert.Equal(each.ToString(), Player(0).PlayerScoreText.text);
    }

    [Fact]
    public void PointerOnAHandTileShowsItsLargeCopy()
    {
        Start(1, true);
        GameObject tile = Tiles(game.setPiecesMisFichas)[2];
        // Tile ids count from 0 and the large copies from 1, so a tile with id 2 matches
        // "fichaSimbolica3".
        GameObject copy = game.SETFichasSimbolicas.transform.Find("fichaSimbolica" + (tile.GetComponent<PieceScript>().id + 1)).gameObject;
        Prefabs.PointAt(tile.transform.position);
        Prefabs.Frames(2);
        Assert.True(copy.activeSelf);
        // A point away from every tile, used here and below as "nowhere".
        Prefabs.PointAt(new Vector3(0, 0, -11));
        Prefabs.Frames(1);
        Assert.False(copy.activeSelf);
    }

    [Fact]
    public void PlayingATileMatchesMissesOrGoesBack()
    {
        Start(2, true);
        TurnOf(0);
        GameObject first = Tiles(game.setPiecesMisFichas)[0];
        GameObject slot = game.SetENJuego.transform.Find("OpcionDestino0").gameObject;
        // A match on the table's first slot moves the tile onto the table, drops the score from 10
        // to 9, shows ImagenSi, passes the turn and opens the tile's own OpcionDestino1 as a new
        // slot.
        Drag(first, slot.transform.position);
        Assert.Same(game.SetENJuego.transform, first.transform.parent);
        Prefabs.Near(slot.transform.position, first.transform.position);
        Assert.Equal("9", Player(0).PlayerScoreText.text);
        Assert.True(game.ImagenSi.activeSelf);
        Assert.Equal(1, game.Turno);
        Assert.True(first.transform.Find("OpcionDestino1").GetComponent<OpcionDestinoCollider>().enElJuego);
        // The numbers in these tests fit 0.02 s per frame, so 50 frames is one second, after which
        // the image hides again.
        Prefabs.Frames(50);
        Assert.False(game.ImagenSi.activeSelf);

        // No match: back to its place in the hand, and the turn passes.
        TurnOf(0);
        GameObject target = first.transform.Find("OpcionDestino1").gameObject;
        // The missing tile is found with game.EvaluarMatch itself, so the test does not depend on
        // which tiles the deal gave.
        GameObject miss = Tiles(game.setPiecesMisFichas).Find(t => !game.EvaluarMatch(t, target));
        Vector3 place = miss.transform.position;
        Drag(miss, target.transform.position);
        Assert.Same(game.setPiecesMisFichas.transform, miss.transform.parent);
        Prefabs.Near(place, miss.transform.position);
        Assert.True(game.ImagenNo.activeSelf);
        // A miss still passes the turn, even though the tile returns to the hand.
        Assert.Equal(1, game.Turno);
        Prefabs.Frames(50);

        // Off any slot: back, and nothing else happens.
        TurnOf(0);
        Drag(miss, new Vector3(0, 0, -11));
        Prefabs.Near(place, miss.transform.position);
        Assert.False(game.ImagenNo.activeSelf);
        // A drop away from every slot is no move at all: no image is shown, the turn stays with
        // player 0 and the score stays at 9.
        Assert.Equal(0, game.Turno);
        Assert.Equal("9", Player(0).PlayerScoreText.text);
    }

    [Fact]
    public void ATileHeldOnASlotStaysWhileThePointerRestsAndLetsGoWhenItLeaves()
    {
        Start(2, true);
        TurnOf(0);
        GameObject tile = Tiles(game.setPiecesMisFichas)[0];
        Vector3 place = tile.transform.position;
        GameObject slot = game.SetENJuego.transform.Find("OpcionDestino0").gameObject;
        // Pressing on the tile and holding it for two frames picks it up before the pointer moves.
        Prefabs.PointAt(place);
        Input.mouseButton = true;
        Prefabs.Frames(2);
        Prefabs.PointAt(slot.transform.position);
        // While the button stays down over the slot, the tile is held at the slot's position for
        // all 100 frames.
        Prefabs.Frames(100);
        Prefabs.Near(slot.transform.position, tile.transform.position);

        // Off the tile, free drag returns 1.5 s later, and a release away from any slot undoes it.
        Prefabs.PointAt(new Vector3(0, 0, -11));
        Prefabs.Frames(100);
        // The release happens away from any slot, so the hold on the slot does not count as a
        // play.
        Input.mouseButton = false;
        Prefabs.Frames(1);
        Assert.Same(game.setPiecesMisFichas.transform, tile.transform.parent);
        Prefabs.Near(place, tile.transform.position);
        Assert.Equal(0, game.Turno);
    }

    [Fact]
    public void DrawingTakesAPileTileOnlyOnYourTurn()
    {
        Start(2, true);
        // On player 1's turn a click on the pile must leave the tile in the pile.
        TurnOf(1);
        GameObject tile = Tiles(game.setPiecesRobarFichas)[0];
        Click(tile);
        Assert.Same(game.setPiecesRobarFichas.transform, tile.transform.parent);

        TurnOf(0);
        // The second pile tile's place is recorded before the draw, so the test can check that the
        // pile closes up afterwards.
        Vector3 second = Tiles(game.setPiecesRobarFichas)[1].transform.localPosition;
        Click(tile);
        Assert.Same(game.setPiecesMisFichas.transform, tile.transform.parent);
        Prefabs.Near(Quaternion.Euler(-90, 180, 0).eulerAngles, tile.transform.eulerAngles);
        // After the draw the new first pile tile sits 1.3 to the left of where the old second one
        // was, so the row shifts by one step.
        Prefabs.Near(second, Tiles(game.setPiecesRobarFichas)[0].transform.localPosition + new Vector3(1.3f, 0, 0));
        // Drawing raises the hand from 10 to 11 and ends the turn.
        Assert.Equal("11", Player(0).PlayerScoreText.text);
        Assert.Equal(1, game.Turno);
    }

    [Fact]
    public void PassingGivesTheTurnOnAndTheButtonShowsOnlyOnYourTurn()
    {
        Start(2, true);
        TurnOf(0);
        Assert.True(scene.BotonFicha.activeInHierarchy);
        scene.Click("pass");
        Assert.Equal(1, game.Turno);
        Assert.Equal("Es el turno de 1", game.TextTurno.text);
        Assert.False(scene.BotonFicha.activeInHierarchy);
        // It is now player 1's turn, so the host's pass must change nothing.
        scene.Click("pass");
        Assert.Equal(1, game.Turno);
    }

    [Fact]
    public void PlayingTheLastTileWinsAndStopsTheClock()
    {
        Start(1, true);
        Prefabs.Frames(100);
        // With the score set to 1, the next tile played counts as the last one.
        Player(0).CmdSetMyPlayerScore(1);
        Drag(Tiles(game.setPiecesMisFichas)[0], game.SetENJuego.transform.Find("OpcionDestino0").position);
        Assert.True(game.PanelGanador.activeSelf);
        Assert.Equal("Jugador-0", game.TextGanador.text);
        // About 110 frames have run by the win (100 plus those in Start and Drag), which is 2.2 s
        // at 0.02 s each, shown as "00:02".
        Assert.Equal("00:02", game.TextFinalTime.text);
        Prefabs.Frames(100);
        // After the win, 100 more frames must leave the clock showing the same time.
        Assert.Equal("00:02", game.TextTime.text);
    }

    [Fact]
    public void TheClockCountsMinutesAndSeconds()
    {
        Start(1, true);
        Prefabs.Frames(3250);
        // 3250 frames × 0.02 s = 65 s, shown as "01:05".
        Assert.Equal("01:05", game.TextTime.text);
    }

    [Fact]
    public void EscapeOrCloseQuits()
    {
        Start(1, false);
        scene.Click("close");
        Assert.True(Application.quitRequested);
        // The flag is cleared so the second check can only pass because of the escape key.
        Application.quitRequested = false;
        Input.keys.Add("escape");
        Prefabs.Frames(1);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheBoardScrollsAtTheScreenEdgeAfterTheThirdTurnChange()
    {
        Start(2, true);
        // The pointer rests near the left edge of the screen, halfway up.
        Input.mousePosition = new Vector3(10, 540, 0);
        for (int change = 0; change < 3; change++)
        {
            Prefabs.Frames(10);
            // The board must not move while fewer than three turn changes have happened.
            Prefabs.Near(Vector3.zero, game.tabla.transform.position);
            Player(game.Turno).CmdCambiarTurno();
        }
        Prefabs.Frames(10);
        Assert.True(game.tabla.transform.position.x > 0.1f);

        game.tabla.transform.position = new Vector3(10.9f, 0, 0);
        Prefabs.Frames(50);
        // With the board placed at 10.9, 50 more frames must move it only to between 11 and 11.03,
        // so the scroll stops near 11.
        Assert.InRange(game.tabla.transform.position.x, 11f, 11.03f);
    }

    [Fact]
    public void ALeaversTilesGoToThePileAndOnlyThePlayersStillInGetTurns()
    {
        Start(4, true);
        TurnOf(1);
        // Four players get 5 tiles each, leaving 8 in the pile; player 1 holds the turn when it
        // leaves.
        List<GameObject> leavers = Tiles(game.setPiecesOthersfichas).FindAll(t => t.GetComponent<PieceScript>().owner == 1);
        Assert.Equal(5, leavers.Count);
        NetworkServer.connections[1].Disconnect();
        Prefabs.Frames(1);
        Assert.All(leavers, t => Assert.Same(game.setPiecesRobarFichas.transform, t.transform.parent));
        Assert.All(leavers, t => Prefabs.Near(Quaternion.Euler(90, 90, 90).eulerAngles, t.transform.eulerAngles));
        // The leaver's 5 tiles join the 8 already in the pile: 13.
        Assert.Equal(13, Tiles(game.setPiecesRobarFichas).Count);
        Assert.Equal("Se desconectó 1", game.TextDisc.text);
        // The turn moves on from the leaver to 2, and from then on 2 → 3 → 0 skips player 1.
        Assert.Equal(2, game.Turno);
        Player(2).CmdCambiarTurno();
        Assert.Equal(3, game.Turno);
        Player(3).CmdCambiarTurno();
        Assert.Equal(0, game.Turno);

        // A second leaver is named by its own number, not by its place in the manager's lists.
        NetworkServer.connections[2].Disconnect();
        Assert.Equal("Se desconectó 2", game.TextDisc.text);
        // A second leaver adds 5 more tiles: 13 + 5 = 18, and the turn order becomes 0 → 3 → 0.
        Assert.Equal(18, Tiles(game.setPiecesRobarFichas).Count);
        Player(0).CmdCambiarTurno();
        Assert.Equal(3, game.Turno);
        Player(3).CmdCambiarTurno();
        Assert.Equal(0, game.Turno);
    }

    [Fact]
    public void SharingATilePositionMovesIt()
    {
        Start(2, true);
        // Tile index 3 matches the object named "ficha4", so the index counts from 0 and the names
        // count from 1.
        game.ShareFichaPosicion(3, new Vector3(1, 2, 3));
        Prefabs.Near(new Vector3(1, 2, 3), GameObject.Find("ficha4").transform.position);
    }
}
