/*
 * Tests that build small worlds with Prefabs: shape prefabs go into a generator's numbered fields
 * along with a piece prefab, one PlayerLoop.Frame lets the generators run, and the test then
 * inspects the pieces they made under their sets. Halves reads each piece's two numbers and also
 * checks them against the ShapeScript on the child of the same name. The last test checks where
 * SnapToGrid and customGrid place objects after one frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GeneratorAndGridTests
{
    /// <summary>
    /// Returns (superior, inferior) pairs in child order and fails the test if a piece's numbers
    /// disagree with its child shapes.
    /// </summary>
    static List<(int, int)> Halves(GameObject set)
    {
        List<(int, int)> halves = new List<(int, int)>();
        foreach (Transform p in set.transform)
        {
            PieceScript piece = p.GetComponent<PieceScript>();
            halves.Add((piece.superior, piece.inferior));
            Assert.Equal(piece.superior, p.Find("superior").GetComponent<ShapeScript>().whoIAm);
            Assert.Equal(piece.inferior, p.Find("inferior").GetComponent<ShapeScript>().whoIAm);
        }
        return halves;
    }

    [Fact]
    public void PiecesGeneratorScriptMakesPiece1WithBothHalves()
    {
        Prefabs world = new Prefabs();
        PiecesGeneratorScript generator = new GameObject("Generator").AddComponent<PiecesGeneratorScript>();
        world.Shapes(generator, "shape", 2);
        // The piece prefab lies under the inactive holder, so only the copies the generator makes
        // are active and can be found.
        generator.piece = world.Make("piece", typeof(PieceScript));
        PlayerLoop.Frame();

        GameObject piece1 = GameObject.Find("piece1");
        // The two halves sit half a unit above and below the piece's centre.
        Prefabs.Near(new Vector3(0, 0.5f, 0), piece1.transform.Find("superior").localPosition);
        Prefabs.Near(new Vector3(0, -0.5f, 0), piece1.transform.Find("inferior").localPosition);
    }

    [Fact]
    public void GeneratorsMakeTenPiecesForFourShapesWithNoMirroredRepeat()
    {
        Prefabs world = new Prefabs();
        GameObject set1 = new GameObject("set1");
        PiecesGeneratorScript1 one = new GameObject("Generator1").AddComponent<PiecesGeneratorScript1>();
        world.Shapes(one, "shape", 2);
        one.piece = world.Make("piece", typeof(PieceScript));
        one.setPieces = set1;
        GameObject set11 = new GameObject("set11");
        PiecesGeneratorScript11 eleven = new GameObject("Generator11").AddComponent<PiecesGeneratorScript11>();
        world.Shapes(eleven, "shape", 4);
        eleven.piece = one.piece;
        eleven.setPieces = set11;
        PlayerLoop.Frame();

        foreach (GameObject set in new[] { set1, set11 })
        {
            List<(int, int)> halves = Halves(set);
            Assert.Equal(10, halves.Count);
            // Each pair is sorted before counting, so (1,2) and (2,1) count as one; ten distinct
            // pairs is all that four numbers allow: four doubles and six mixed pairs.
            Assert.Equal(10, new HashSet<(int, int)>(halves.ConvertAll(h => (System.Math.Min(h.Item1, h.Item2), System.Math.Max(h.Item1, h.Item2)))).Count);
            for (int i = 0; i < 10; i++)
            {
                // Pieces must be named piece1 to piece10, each name found once under its own set.
                Assert.Equal("piece" + (i + 1), set.transform.Find("piece" + (i + 1)).name);
            }
        }
        Assert.Equal(10, eleven.getlistpieces().Count);
    }

    [Fact]
    public void DomiDianGeneratorNeverPairsAShapeWithItself()
    {
        Prefabs world = new Prefabs();
        GameObject set = new GameObject("set");
        PiecesGeneratorDomiDian generator = new GameObject("Generator").AddComponent<PiecesGeneratorDomiDian>();
        world.Shapes(generator, "shape", 4);
        // This generator takes both shape1..4 and shapeT1..4 fields.
        world.Shapes(generator, "shapeT", 4);
        generator.piece = world.Make("piece", typeof(PieceScript));
        generator.setPieces = set;
        PlayerLoop.Frame();

        List<(int, int)> halves = Halves(set);
        // The first halves run 1 to 4 in order, and no second half repeats its first.
        Assert.Equal(new[] { 1, 2, 3, 4 }, halves.ConvertAll(h => h.Item1));
        Assert.All(halves, h => Assert.NotEqual(h.Item1, h.Item2));
        Assert.Equal(4, generator.getlistpieces().Count);
    }

    [Fact]
    public void GridsSnapTheirObjects()
    {
        new Prefabs();
        SnapToGrid snapped = new GameObject("snapped").AddComponent<SnapToGrid>();
        snapped.transform.position = new Vector3(10, 2, -3.4f);
        customGrid grid = new GameObject("grid").AddComponent<customGrid>();
        grid.target = new GameObject("target");
        grid.target.transform.position = new Vector3(3.9f, -0.1f, 5);
        grid.structure = new GameObject("structure");
        grid.gridSize = 2;
        PlayerLoop.Frame();

        // SnapToGrid must move its object from (10, 2, -3.4) to exactly this point after one
        // frame.
        Prefabs.Near(new Vector3(13.3f, 2, -6.65f), snapped.transform.position);
        // These values match rounding each coordinate of the target down to a multiple of gridSize
        // 2: 3.9 → 2, -0.1 → -2, 5 → 4.
        Prefabs.Near(new Vector3(2, -2, 4), grid.structure.transform.position);
    }
}
