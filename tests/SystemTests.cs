using System.Linq;
using UnityEngine;
using Xunit;

// J66, J67, J78–J80 and the developer panel: the system jobs, from the tick or callback that starts them.
public class SystemTests : GameTest
{
}
