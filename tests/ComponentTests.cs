using UnityEngine;
using Xunit;

public class ComponentTests
{
    [Fact]
    public void PieceTrackTakesATouchingPieceWhoseTopPairsWithTheExposedShape()
    {
        Prefabs world = new Prefabs();
        GameObject track = new GameObject("track", typeof(BoxCollider));
        PieceTrackScript script = track.AddComponent<PieceTrackScript>();
        script.firstshape = world.Shape(1);
        script.piecestrack = new GameObject("piecestrack");
        GameObject[] pieces = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            pieces[i] = new GameObject("piece" + i, typeof(BoxCollider), typeof(PieceScript));
            pieces[i].tag = "piece";
            pieces[i].GetComponent<PieceScript>().setsuperior(2 + i);
            pieces[i].transform.position = new Vector3(5 + 5 * i, 0, 0);
        }
        // Both pieces are 5 or more units away, so nothing is taken yet; exposed shape 1 asks for
        // a top of 2.
        PlayerLoop.Frame();
        Assert.Equal(2, script.topshapecompatible);

        // Both now touch the track: piece0's top of 2 pairs with the exposed shape, piece1's top
        // of 3 does not.
        pieces[0].transform.position = Vector3.zero;
        pieces[1].transform.position = new Vector3(0.2f, 0, 0);
        PlayerLoop.Frame();

        Assert.Equal(script.piecestrack.transform, pieces[0].transform.parent);
        // The taken piece sits half a unit down and flattened to a tenth of its height under the
        // piecestrack.
        Prefabs.Near(new Vector3(0, -0.5f, 0), pieces[0].transform.position);
        Prefabs.Near(new Vector3(1, 0.1f, 1), pieces[0].transform.localScale);
        Assert.Null(pieces[1].transform.parent);
    }

    // PiecesGeneratorScript1 names piece2 1/2, piece4 1/4 and piece6 2/3.
    static GameObject Stack<T>(int firstShape) where T : MonoBehaviour
    {
        Prefabs world = new Prefabs();
        PiecesGeneratorScript1 generator = new GameObject("Generator").AddComponent<PiecesGeneratorScript1>();
        world.Shapes(generator, "shape", 2);
        generator.piece = world.Make("piece", typeof(PieceScript));
        generator.setPieces = new GameObject("setPieces");
        GameObject piecestrack = new GameObject("piecestrack");
        T track = new GameObject("track").AddComponent<T>();
        // The two track types are reached by field name, so renaming firstshape or piecestrack
        // makes GetField return null and SetValue throw.
        typeof(T).GetField("firstshape").SetValue(track, world.Shape(firstShape));
        typeof(T).GetField("piecestrack").SetValue(track, piecestrack);
        // A single frame is enough, since the stacking happens at start.
        PlayerLoop.Frame();
        return piecestrack;
    }

    [Fact]
    public void PieceTracksStackTheCompatiblePiecesAtStart()
    {
        // Exposed 1 needs 2: piece6 turns over and exposes 3, piece4 and piece2 stand upright.
        Transform one = Stack<PieceTrackScript1>(1).transform;
        // Each stacked piece is 2 units above the one below: 2, 4, 6.
        Assert.Equal(2f, one.Find("piece6").localPosition.y, 4);
        // A z angle of 180 means the piece was turned over to pair its other end.
        Assert.Equal(180f, one.Find("piece6").eulerAngles.z, 3);
        Assert.Equal(4f, one.Find("piece4").localPosition.y, 4);
        Assert.Equal(0f, one.Find("piece4").eulerAngles.z, 3);
        Assert.Equal(6f, one.Find("piece2").localPosition.y, 4);
        Assert.Equal(1, GameObject.Find("track").GetComponent<PieceTrackScript1>().topshape);

        // Exposed 3 needs 4: piece6 does not fit and stays in its set.
        Transform two = Stack<PieceTrackScript2>(3).transform;
        Assert.Null(two.Find("piece6"));
        Assert.Equal(2f, two.Find("piece4").localPosition.y, 4);
        Assert.Equal(4f, two.Find("piece2").localPosition.y, 4);
    }

    [Fact]
    public void DragInteractionSnapsOntoTheDropPlaceAndLocksElseGoesBack()
    {
        // Constructed only for its side effects; the instance is not kept.
        new Prefabs();
        Prefabs.Camera(new Vector3(0, 0, -10), Vector3.zero);
        GameObject item = new GameObject("item", typeof(Collider2D));
        DragInteraction drag = item.AddComponent<DragInteraction>();
        drag.dropPlace_GO = new GameObject("DropPlace", typeof(Collider2D));
        drag.dropPlace_GO.transform.position = new Vector3(3, 1, 0);
        PlayerLoop.Frame();

        // Held, it follows the pointer at its own depth; into the zone and out again, it goes back.
        Prefabs.PointAt(Vector3.zero);
        Input.mouseButton = true;
        // Two frames with the button down before moving, so the press is taken at the item's own
        // place.
        Prefabs.Frames(2);
        Prefabs.PointAt(new Vector3(-3, 0, 0));
        Prefabs.Frames(3);
        Prefabs.Near(new Vector3(-3, 0, 0), item.transform.position);
        Prefabs.PointAt(new Vector3(3.2f, 1, 0));
        Prefabs.Frames(3);
        Prefabs.Drag(new Vector3(-3, 0, 0));
        Prefabs.Near(Vector3.zero, item.transform.position);

        Prefabs.PointAt(Vector3.zero);
        // Released inside the zone, it snaps to the drop place's centre (3, 1, 0) rather than the
        // pointer's 3.2.
        Prefabs.Drag(new Vector3(3.2f, 1, 0));
        Prefabs.Near(new Vector3(3, 1, 0), item.transform.position);

        // Once snapped it is locked, so a later drag leaves it where it is.
        Prefabs.Drag(new Vector3(-3, 0, 0));
        Prefabs.Near(new Vector3(3, 1, 0), item.transform.position);
    }

    [Fact]
    public void DragInteractionAplicDragsOnTheTableAtHeight06()
    {
        new Prefabs();
        // Ten units up, looking straight down on the table.
        Prefabs.Camera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
        GameObject item = new GameObject("item", typeof(BoxCollider), typeof(DragInteractionAplic));
        Prefabs.PointAt(Vector3.zero);
        PlayerLoop.Frame();

        Input.mouseButton = true;
        Prefabs.Frames(1);
        Prefabs.PointAt(new Vector3(4, 0, 2));
        Prefabs.Frames(1);

        // It follows the pointer in x and z but is held at height 0.6, not at the table's 0.
        Prefabs.Near(new Vector3(4, 0.6f, 2), item.transform.position);
    }

    [Fact]
    public void CursorsFollowThePointerAndSwitchSpritesOnPress()
    {
        Prefabs world = new Prefabs();
        Camera cam = Prefabs.Camera(new Vector3(0, 0, -10), Vector3.zero);
        MouseCursor plain = new GameObject("cursor").AddComponent<MouseCursor>();
        MouseCursor2 two = new GameObject("cursor2", typeof(SpriteRenderer)).AddComponent<MouseCursor2>();
        MouseCursor3 three = new GameObject("cursor3", typeof(SpriteRenderer)).AddComponent<MouseCursor3>();
        two.normalCursor = new Sprite();
        two.handCursor = new Sprite();
        two.clickEffect = world.Make("clickEffect", typeof(DestroyParticleSystem));
        two.trailEffect = world.Make("trailEffect");
        two.trailEffect.tag = "trail";
        three.normalCursor = two.normalCursor;
        three.handCursor = two.handCursor;
        Input.mousePosition = new Vector3(100, 200, 0);
        PlayerLoop.Frame();

        Assert.False(Cursor.visible);
        // The first two cursors sit 7.36 units in front of the camera, the third only 1.
        Prefabs.Near(cam.ScreenToWorldPoint(new Vector3(100, 200, 7.36f)), plain.transform.position);
        Prefabs.Near(cam.ScreenToWorldPoint(new Vector3(100, 200, 7.36f)), two.transform.position);
        Prefabs.Near(cam.ScreenToWorldPoint(new Vector3(100, 200, 1)), three.transform.position);
        Assert.Same(two.normalCursor, three.GetComponent<SpriteRenderer>().sprite);

        Input.mouseButton = true;
        PlayerLoop.Frame();
        Assert.Same(two.handCursor, two.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(two.handCursor, three.GetComponent<SpriteRenderer>().sprite);
        Assert.NotNull(GameObject.Find("clickEffect(Clone)"));

        Input.mouseButton = false;
        PlayerLoop.Frame();
        Assert.Same(two.normalCursor, two.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(two.normalCursor, three.GetComponent<SpriteRenderer>().sprite);

        // A trail about every 0.1 s; the click effect is gone 2 s after it starts.
        Prefabs.Frames(100);
        Assert.Equal(17, GameObject.FindGameObjectsWithTag("trail").Length);
        Assert.Null(GameObject.Find("clickEffect(Clone)"));
    }

    [Fact]
    public void BuildingPlacementPlacesACopyAndTouchesDragIt()
    {
        Prefabs world = new Prefabs();
        GameObject placer = new GameObject("placer", typeof(Camera), typeof(BuildingPlacement));
        placer.transform.position = new Vector3(7, 20, 3);
        BuildingManager manager = placer.AddComponent<BuildingManager>();
        manager.buildings = new[] { world.Make("house"), world.Make("tower") };
        PlayerLoop.Frame();

        manager.PickBuildings(1);
        GameObject tower = GameObject.Find("tower(Clone)");
        Prefabs.Near(Vector3.zero, tower.transform.position);
        // Picking moves the placer from (7, 20, 3) to (0, 20, -30) and puts the copy at the
        // origin.
        Prefabs.Near(new Vector3(0, 20, -30), placer.transform.position);

        // The same pixel as the move below; a Began touch alone leaves the tower in place.
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(1392, 648) });
        PlayerLoop.Frame();
        Prefabs.Near(Vector3.zero, tower.transform.position);

        // 432 and 108 pixels from the centre are 4 and 1 units: the world point is (4, 21, -10).
        Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(1392, 648) };
        PlayerLoop.Frame();
        Prefabs.Near(new Vector3(2, 0, 105), tower.transform.position);
        Prefabs.Near(new Vector3(2, 20, 105), placer.transform.position);
    }

    [Fact]
    public void FollowersMoveOnlyWithThePointerWhereTheySay()
    {
        new Prefabs();
        CameraFollow follow = new GameObject("follower").AddComponent<CameraFollow>();
        follow.transform.position = new Vector3(0, 5, 0);
        follow.followTransform = new GameObject("target").transform;
        follow.followTransform.position = new Vector3(10, 0, 0);
        OnMouseOverMisFichasPanel tray = new GameObject("tray").AddComponent<OnMouseOverMisFichasPanel>();
        tray.transform.position = new Vector3(1, 2, 3);

        Input.mousePosition = new Vector3(960, 800, 0);
        // Pointer centred and high: the follower stays, the tray comes forward to z -4.
        Prefabs.Frames(25);
        Prefabs.Near(new Vector3(0, 5, 0), follow.transform.position);
        Prefabs.Near(new Vector3(1, 2, -4), tray.transform.position);

        Input.mousePosition = new Vector3(50, 200, 0);
        Prefabs.Frames(25);
        // At the left edge, 25 frames move the follower 0.5 of the 10 units towards its target.
        Prefabs.Near(new Vector3(0.5f, 5, 0), follow.transform.position);
        Prefabs.Near(new Vector3(1, 2, 0), tray.transform.position);

        Input.mousePosition = new Vector3(50, 800, 0);
        Prefabs.Frames(25);
        Prefabs.Near(new Vector3(1, 2, -4), tray.transform.position);
    }

    [Fact]
    public void HoverEnlargesAndLiftsAPieceAndExitRestoresIt()
    {
        new Prefabs();
        Prefabs.Camera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
        // Lying as a tile lies, its length along z: enlarged and lifted, it stays under the pointer.
        GameObject piece = new GameObject("piece", typeof(BoxCollider), typeof(OnMouseOverFicha));
        piece.GetComponent<BoxCollider>().size = new Vector3(1, 2, 0.2f);
        piece.transform.position = new Vector3(2, 0, 1);
        piece.transform.eulerAngles = new Vector3(-90, 180, 0);
        Prefabs.PointAt(new Vector3(2, 0, 1));
        // Three frames in a row check that staying over the piece neither grows nor lifts it
        // further.
        for (int i = 0; i < 3; i++)
        {
            PlayerLoop.Frame();
            // Scale goes from 1 to 3, 3.5 and 0.3, and the piece is lifted from (2, 0, 1) to (2,
            // 1, 4).
            Prefabs.Near(new Vector3(3, 3.5f, 0.3f), piece.transform.localScale);
            Prefabs.Near(new Vector3(2, 1, 4), piece.transform.position);
        }

        Prefabs.PointAt(new Vector3(-5, 0, -5));
        PlayerLoop.Frame();
        Prefabs.Near(Vector3.one, piece.transform.localScale);
        Prefabs.Near(new Vector3(2, 0, 1), piece.transform.position);
    }
}
