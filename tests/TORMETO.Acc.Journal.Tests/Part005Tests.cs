using System.Windows.Forms;
using TORMETO.Acc.UIParts.CalculateInfo;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class Part005Tests
    {
        [Fact]
        public void CalculateInfoClampsRowCountAndTakesHeightFromFont()
        {
            using (var form = new Form())
            {
                var info = new AccCalculateInfo();
                form.Controls.Add(info);
                form.Show();

                info.DataRowCount = 9;
                info.SetText(3, "合計 1,000");
                info.SetText(4, "範囲外の行は無視される");

                int rowHeight = info.Font.Height + 1;
                Assert.Equal(4, info.DataRowCount);
                Assert.Equal(rowHeight * 4 + 3, info.Height);
                Assert.Equal(rowHeight + 2, info.LastRowHeight);

                info.DataRowCount = 1;
                Assert.Equal(info.Height, info.LastRowHeight);
            }
        }
    }
}
