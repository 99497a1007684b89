using Xunit;

public class ProfanityFilterTests
{
    [Fact]
    public void Placeholder()
    {
        Assert.True(true);
    }
}
