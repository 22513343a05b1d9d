using Xunit;

public unsafe class AdapterFrameVectorTests
{
    [Fact]
    public void PushBackGrowsPastItsCapacityAndIteratesInOrder()
    {
        var vector = Module1.ResetVector((std.AdapterFrameVector*)Module1.@new(16u));
        var frames = (AdapterFrame**)Module1.@new(20u);
        for (int i = 0; i < 5; i++)
        {
            *(int*)((byte*)frames + i * 4) = 0x1000 + i;
            Module1.PushBackFrame(vector, (AdapterFrame**)((byte*)frames + i * 4));
        }
        Assert.Equal(5u, Module1.GetVectorSize(vector));
        Assert.Equal(6u, Module1.GetVectorCapacity(vector));
        std.AdapterFrameIterator it, end;
        Module1.GetVectorEnd(vector, &end);
        int n = 0;
        for (Module1.GetVectorBegin(vector, &it); !Module1.EqualIterators((std.AdapterFrameConstIterator*)&it, (std.AdapterFrameConstIterator*)&end); Module1.IncrementIterator(&it))
            Assert.Equal(0x1000 + n++, *(int*)Module1.GetIteratorFrame(&it));
        Assert.Equal(5, n);
        Module1.ReleaseVector(vector);
        Assert.Equal(0u, Module1.GetVectorSize(vector));
    }

    [Fact]
    public void PushBackOfItsOwnElementWhileFullCopiesItAfterGrowing()
    {
        var vector = Module1.ResetVector((std.AdapterFrameVector*)Module1.@new(16u));
        AdapterFrame* frame = (AdapterFrame*)0x2000;
        Module1.PushBackFrame(vector, &frame);
        Module1.PushBackFrame(vector, (AdapterFrame**)*(int*)vector);
        Module1.PushBackFrame(vector, (AdapterFrame**)(*(int*)vector + 4));
        Assert.Equal(3u, Module1.GetVectorSize(vector));
        for (int i = 0; i < 3; i++) Assert.Equal(0x2000, *(int*)(*(int*)vector + i * 4));
    }
}
