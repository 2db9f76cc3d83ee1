/*
 * Checks that a size-limited list of three drops its oldest items first when single adds or a
 * range add fill it past its size.
 */
using System.Collections.Generic;
using Xunit;

// The rules the chat's message lists rest on.
public class ChatRulesTests
{
    [Fact]
    public void SizeLimitedListDropsTheOldestPastItsSize()
    {
        var list = new SizeLimitedList<int>(3);
        list.Add(1); list.Add(2); list.Add(3); list.Add(4);
        Assert.Equal(new List<int> { 2, 3, 4 }, list);

        // Adding 5 and 6 pushes out 2 and 3.
        list.AddRange(new[] { 5, 6 });
        Assert.Equal(new List<int> { 4, 5, 6 }, list);

        list.InsertRange(0, new[] { 7, 8, 9, 10 });
        Assert.Equal(new List<int> { 7, 8, 9, 10 }, list);
    }
}
