/*
 * Drives the four scripts through the stub engine, each as the start program does, and checks the
 * copies they place, what they print and what their txtDebug shows. Run sets the fields, sends
 * Start and runs one frame, so anything queued during Start runs before the asserts. The stub
 * scene and the frame queue are static and shared by every test, so parallel runs are turned off
 * and each test names its objects differently, which keeps CopiesOf to that test's copies.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    // Joins a script as the start does: a new GameObject, its fields, Start, then one frame.
    private static void Run<T>(Action<T> setFields) where T : MonoBehaviour, new()
    {
        // The object is named after the script type, the same name the start program uses.
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        setFields(script);
        // Fields are set before Start so Start reads them, and the frame runs after Start so a
        // store answer queued there is delivered.
        script.gameObject.SendMessage("Start");
        Engine.RunFrame();
    }

    private static string[] CopiesOf(string name)
    {
        // Positions are compared as stub strings, where a tiny float error such as -0.0000001
        // still prints as 0, because a value that rounds to zero uses the third format section.
        return GameObject.FindObjectsOfType<GameObject>().Where(g => g.name == name + "(Clone)").Select(g => g.transform.position.ToString()).ToArray();
    }

    private static PurchaseEventArgs Purchase(string id)
    {
        // The type is Subscription, so a product prints as "id Subscription".
        return new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition { id = id, type = ProductType.Subscription } } };
    }

    [Fact]
    public void SpawnOnCircleStandsCopiesEvenlyOnTheCircle()
    {
        Run<SpawnOnCircle>(s => { s.obj = new GameObject("circle"); s.radius = 2; s.amout = 4; });

        // Copies are compared in creation order.
        Assert.Equal(new[] { "(0, 2, 0)", "(-2, 0, 0)", "(0, -2, 0)", "(2, 0, 0)" }, CopiesOf("circle"));
    }

    [Fact]
    public void SpawnOnSquareStandsCopiesOnTheEdgesAndPrintsEachEdgesLastOffset()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Output is captured and restored before the asserts, so a failing assert leaves the
        // console as it was.
        Console.SetOut(output);
        Run<SpawnOnSquare>(s => { s.oriPoint = new GameObject("square").transform; s.width = 2; s.height = 3; s.amoutPoint = 10; });
        Console.SetOut(console);

        Assert.Equal(new[] { "(0, 0, 0)", "(0, 1, 0)", "(0, 2, 0)", "(0, 3, 0)", "(2, 3, 0)", "(2, 2, 0)", "(2, 1, 0)", "(2, 0, 0)" }, CopiesOf("square"));
        // Carriage returns are removed so the expected text matches on any platform's line
        // endings.
        Assert.Equal("2\n0\n2\n0\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void SpawnOnSquareStandsCopiesDistanceApartWhenDistanceIsNotOne()
    {
        Run<SpawnOnSquare>(s => { s.oriPoint = new GameObject("half").transform; s.width = 2; s.height = 2; s.amoutPoint = 16; });

        // Only the first four copies, up the left edge 0.5 apart, are checked.
        Assert.Equal(new[] { "(0, 0, 0)", "(0, 0.5, 0)", "(0, 1, 0)", "(0, 1.5, 0)" }, CopiesOf("half").Take(4));
    }

    [Fact]
    public void MyStoreClassShowsTheStoresAnswerOnTheNextFrame()
    {
        Text given = new Text();
        Text none = new Text();

        Run<MyStoreClass>(s => { s.productId = new[] { "hat.100" }; s.txtDebug = given; });
        // Each Run answers its own store within its frame: one product gives OnInitialized, and an
        // empty list makes the stub report a failure.
        Run<MyStoreClass>(s => { s.productId = new string[0]; s.txtDebug = none; });

        Assert.Equal("OnInitialized", given.text);
        Assert.Equal("OnInitializeFailed", none.text);
    }

    [Fact]
    public void MyStoreClassShowsPurchaseResults()
    {
        // No Start is sent, so this store never initializes; its purchase callbacks are called
        // directly.
        MyStoreClass store = new GameObject("store").AddComponent<MyStoreClass>();
        store.txtDebug = new Text();

        Assert.Equal(PurchaseProcessingResult.Complete, store.ProcessPurchase(Purchase("hat.100")));
        Assert.Equal("hat.100", store.txtDebug.text);
        store.OnPurchaseFailed(Purchase("hat.150").purchasedProduct, PurchaseFailureReason.UserCancelled);
        Assert.Equal("OnPurchaseFailed hat.150 Subscription", store.txtDebug.text);
    }

    [Fact]
    public void MyIAPManagerShowsTheAnswerInTheTextSetAfterConstruction()
    {
        // This manager's text is never set, and its answer also runs in the frame below, so the
        // test passes only if that answer does not throw.
        MyIAPManager unset = new MyIAPManager();
        MyIAPManager manager = new MyIAPManager();
        manager.txtDebug = new Text();
        // The answer queued at construction is delivered only here, after txtDebug has been
        // assigned.
        Engine.RunFrame();

        Assert.Equal("OnInitialized", manager.txtDebug.text);
    }

    [Fact]
    public void MyIAPManagerShowsPurchaseResults()
    {
        MyIAPManager manager = new MyIAPManager();
        manager.txtDebug = new Text();

        Assert.Equal(PurchaseProcessingResult.Complete, manager.ProcessPurchase(Purchase("hat.200")));
        // The result comes first, then the product as the stub prints it.
        Assert.Equal("Complete\nhat.200 Subscription", manager.txtDebug.text);
        manager.OnPurchaseFailed(Purchase("hat.200").purchasedProduct, PurchaseFailureReason.UserCancelled);
        Assert.Equal("OnPurchaseFailed\nUserCancelled", manager.txtDebug.text);
    }
}
