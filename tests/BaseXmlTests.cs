/*
 * Exercises BaseXml as a cursor over one XML document. FindNode moves forward among siblings at
 * the current level, and IntoNode and OutNode step down and back up. The child calls move a second
 * cursor under the current node without moving the node itself. The tests read a document from
 * text or bytes, edit it, save it to a temp file, and reopen it through a stream to see the edits
 * persist. Malformed input leaves every later read, edit or save failing.
 */
using System.IO;
using System.Text;
using Xunit;

public class BaseXmlTests
{
    /// <summary>
    /// Two Car siblings, the second holding two Part children, plus an empty Map, so sibling, child
    /// and empty-element lookups each have something to find.
    /// </summary>
    const string DOC = "<Root ver=\"2\"><Car id=\"1\">Red</Car><Car id=\"2\"><Part>Wheel</Part><Part>Door</Part></Car><Map/></Root>";

    [Fact]
    public void ReadsStepsThroughAndReadsBackWhatItWrote()
    {
        BaseXml xml = new BaseXml();
        Assert.True(xml.ReadText(DOC));
        Assert.True(xml.IsValid());
        Assert.Equal("2", xml.GetRootAttrib("ver"));
        Assert.True(xml.FindNode("Root"));
        Assert.True(xml.IntoNode());
        Assert.True(xml.FindNode("Car"));
        Assert.Equal("1", xml.GetAttrib("id"));
        Assert.Equal("Red", xml.GetData());
        Assert.True(xml.FindNode("Car"));
        Assert.Equal("2", xml.GetAttrib("id"));
        Assert.Equal("2", xml.GetParentAttrib("ver"));
        Assert.True(xml.FindChildNode("Part"));
        Assert.Equal("Wheel", xml.GetChildData());
        Assert.True(xml.FindChildNode("Part"));
        Assert.Equal("Door", xml.GetChildData());
        // After Door no Part is left, and after the second Car no Car is left, so a repeated
        // FindNode keeps moving forward from where it stands and does not restart.
        Assert.False(xml.FindChildNode("Part"));
        Assert.False(xml.FindNode("Car"));

        string path = Path.Combine(Path.GetTempPath(), "basexml_" + System.Guid.NewGuid() + ".xml");
        // ResetPos puts the cursor back above the root, so the path Root, IntoNode, Car must be
        // walked again to reach the first Car before editing it.
        xml.ResetPos();
        xml.FindNode("Root");
        xml.IntoNode();
        xml.FindNode("Car");
        Assert.True(xml.SetData("Blue"));
        Assert.True(xml.SetAttrib("id", "7"));
        // The added node becomes current, and the reread finds Track as a later sibling of the
        // edited Car.
        Assert.True(xml.AddNode("Track", "Hill"));
        Assert.Equal("Track", xml.GetNodeName());
        Assert.True(xml.Save(path));

        BaseXml back = new BaseXml();
        using (FileStream stream = File.OpenRead(path))
        {
            Assert.True(back.Open(stream));
        }
        // The file is deleted only after the using block has closed the stream that read it.
        File.Delete(path);
        back.FindNode("Root");
        back.IntoNode();
        back.FindNode("Car");
        Assert.Equal("7", back.GetAttrib("id"));
        Assert.Equal("Blue", back.GetData());
        Assert.True(back.FindNode("Track"));
        Assert.Equal("Hill", back.GetData());
    }

    [Fact]
    public void ReadsBytesAndStepsBackOutOfANode()
    {
        BaseXml xml = new BaseXml();
        Assert.True(xml.ReadTextByte(Encoding.UTF8.GetBytes(DOC)));
        xml.FindNode("Root");
        xml.IntoNode();
        xml.FindNode("Car");
        xml.FindNode("Car");
        xml.IntoNode();
        Assert.True(xml.FindNode("Part"));
        Assert.Equal("Wheel", xml.GetData());
        // OutNode returns to the second Car, but the child cursor stays on Wheel, so the next
        // FindChildNode("Part") gives Door.
        Assert.True(xml.OutNode());
        Assert.Equal("Car", xml.GetNodeName());
        Assert.Equal("Part", xml.GetChildNodeName());
        Assert.True(xml.FindChildNode("Part"));
        Assert.Equal("Door", xml.GetChildData());
        // ResetCurPos restarts the search at this level, so Map is found past both Cars;
        // ResetCPFindNode restarts before searching and lands on the first Car again.
        xml.ResetCurPos();
        Assert.True(xml.FindNode("Map"));
        Assert.True(xml.ResetCPFindNode("Car"));
        Assert.Equal("1", xml.GetAttrib("id"));
        // A missing attribute reads as an empty string, not null.
        Assert.Equal(string.Empty, xml.GetAttrib("missing"));
    }

    [Fact]
    public void MalformedTextLeavesItInvalid()
    {
        BaseXml xml = new BaseXml();
        // Car is never closed, so the text does not parse.
        Assert.False(xml.ReadText("<Root><Car></Root>"));
        Assert.False(xml.IsValid());
        Assert.False(xml.ReadTextByte(Encoding.UTF8.GetBytes("<Root><Car>")));
        Assert.False(xml.IsValid());
        Assert.False(xml.FindNode("Root"));
        Assert.False(xml.SetAttrib("a", "b"));
        Assert.False(xml.AddNode("Car"));
        Assert.False(xml.Save(Path.Combine(Path.GetTempPath(), "never.xml")));
    }

    [Fact]
    public void NewDocumentTakesOneRootOnly()
    {
        BaseXml xml = new BaseXml();
        Assert.True(xml.CreateNew(null));
        Assert.True(xml.AddNode("Root"));
        xml.ResetPos();
        // The document holds one root: a second top-level node is refused with the cursor reset,
        // and also once Root itself is current.
        Assert.False(xml.AddNode("Second"));
        Assert.True(xml.FindNode("Root"));
        Assert.False(xml.AddNode("Second"));
        // Root has no child and no parent, so setting an attribute on either fails.
        Assert.True(xml.SetChildAttrib("a", "b") == false);
        Assert.True(xml.SetParentAttrib("a", "b") == false);
    }
}
