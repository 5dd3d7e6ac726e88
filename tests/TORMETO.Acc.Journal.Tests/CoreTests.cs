/*
 * Checks IntDate's validation of real calendar days (leap day, month 13, the empty date), its
 * Western-calendar and Japanese-era formatting, and adding a day across a month end.
 */
using TORMETO.BaseFramework;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class CoreTests
    {
        [Fact]
        public void IntDateValidatesRealDatesAndFormatsBothCalendars()
        {
            Assert.True(IntDate.Validate(20240229));
            Assert.False(IntDate.Validate(20230229));
            Assert.False(IntDate.Validate(20241301));
            // The empty date is also accepted as valid.
            Assert.True(IntDate.Validate(IntDate.Empty));

            var date = new IntDate(20240401);
            Assert.Equal("2024/04/01", date.ToSeirekiString("yyyy/MM/dd"));
            Assert.Equal("2024年 4月 1日", date.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日"));
            Assert.Equal("令和 6年 4月 1日", date.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日"));
            Assert.Equal(new IntDate(20240301), new IntDate(20240229).AddDays(1));
        }
    }
}
