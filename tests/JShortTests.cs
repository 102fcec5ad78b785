using System;
using java.lang;
using Xunit;

public class JShortTests {
	[Fact]
	public void ConvertsParsesAndCompares() {
		JShort s = (short)-12;
		short back = s;
		Assert.Equal(-12, back);
		Assert.Equal("-12", s.ToString());
		Assert.Equal(-300, JShort.ParseShort("-300"));
		Assert.Equal(-300, JShort.ParseShort("-300", 10));
		Assert.Equal(0x7fff, JShort.ParseShort("7fff", 16));
		Assert.Equal(-0x7f, JShort.ParseShort("-7f", 16));
		Assert.Equal(5, JShort.ParseShort("101", 2));
		Assert.Throws<OverflowException>(() => JShort.ParseShort("FFFF", 16));
		Assert.Throws<OverflowException>(() => JShort.ParseShort("40000"));
		Assert.True(new JShort(5).Equals(new JShort(5)));
		Assert.False(new JShort(5).Equals(new JShort(6)));
		Assert.False(new JShort(5).Equals((object)(short)5));
		Assert.Equal(new JShort(5).GetHashCode(), new JShort(5).GetHashCode());
		Assert.Throws<NullReferenceException>(() => { short n = (JShort)null; });
	}
}
