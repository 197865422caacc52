/*
 * Checks how ForeignParser.Parse turns a string of parenthesised groups into NodeState entries.
 */
using System.Collections.Generic;
using ImagedTreeControlLibrary;
using Xunit;

// Only ForeignParser.Parse loads under Mono: ImagedNodeInfo holds WPF types (building, checking and
// filtering a tree, and Convert, are followed through the code, not run).
public class ImagedTreeControlLibraryTests
{
    [Fact]
    public void ParseReadsForeignString()
    {
        // Each group reads as parent, self, state and then optional flags, and spaces around items
        // are trimmed. A parent of 0 reads as null. mixed gives a null Checked, on gives true and
        // off gives false. disabled and hidden clear Enabled and Visible.
        List<NodeState> states = new ForeignParser().Parse("(0,A,mixed)( A , A1 , on )\n(A,A2,off,disabled,hidden)", 0);
        Assert.Equal(3, states.Count);
        Assert.Null(states[0].ParentID);
        Assert.Equal("A", states[0].SelfID);
        Assert.Null(states[0].Checked);
        Assert.True(states[0].Enabled && states[0].Visible);
        Assert.Equal("A", states[1].ParentID);
        Assert.Equal("A1", states[1].SelfID);
        Assert.True(states[1].Checked);
        Assert.True(states[1].Enabled && states[1].Visible);
        Assert.False(states[2].Checked);
        Assert.False(states[2].Enabled);
        Assert.False(states[2].Visible);
    }

    [Fact]
    public void ParseSkipsFilterPairsAndReadsFlagsOnlyAfterState()
    {
        // Groups of two items produce no entry. The words disabled and hidden count as flags only
        // after a state item. In front of on they are read as the parent and self IDs, and the
        // node stays enabled and visible.
        List<NodeState> states = new ForeignParser().Parse("(A,0)(A,B)(disabled,hidden,on)", 0);
        NodeState state = Assert.Single(states);
        Assert.Equal("disabled", state.ParentID);
        Assert.Equal("hidden", state.SelfID);
        Assert.True(state.Enabled && state.Visible);
    }
}
