/*
 * Drives jintori models and view models through their commands, then a refresh or text step, and
 * checks the holder, next popup time and countdown text. Most times come from DateTime.Now, so the
 * checks use ranges or a countdown's minute part; Keizoku gets fixed times.
 */
using System;
using Evreren.KassenNotifier.Define;
using Evreren.KassenNotifier.Model;
using Evreren.KassenNotifier.View.Control;
using Evreren.Library.Type;
using Xunit;

namespace KassenNotifier.Tests
{
    public class JintoriModelTests
    {
        [Fact]
        public void ClickedJinChangesHandsAndPopsEveryPopupSpan()
        {
            // The jin starts held by the attacker side, so one click passes it to Takeda.
            var jin = new NomalJinViewModel(new NomalJinModel(Nation.Oda, Nation.Takeda, true));

            jin.ClickJinCommand.Execute();
            jin.Reflesh();

            Assert.False(jin.IsAttacker.Value);
            Assert.Equal(Nation.Takeda, jin.Seiryoku.Value);
            var popup = jin.NextTime.Value.Value;
            // The range allows the popup to fall up to a minute short of a full PopupSpan from
            // now.
            Assert.InRange(popup - DateTime.Now, TimeSpan.FromMinutes(Jin.PopupSpan - 1), TimeSpan.FromMinutes(Jin.PopupSpan));
            Assert.Equal($"武田家 {popup:HH:mm}", jin.GetPasteLetter());

            // 過ぎたポップアップ時刻は次のポップアップに進む
            jin.NextTime.Value = popup.AddMinutes(-Jin.PopupSpan * 2 - 1);
            // From popup minus two spans and a minute, adding one span still leaves a past time,
            // and adding two gives popup minus one minute, the first future time.
            jin.Reflesh();
            Assert.Equal(popup.AddMinutes(-1), jin.NextTime.Value);
        }

        [Fact]
        public void KonidaChangesHandsSwiftsPopsAndWarns()
        {
            var konida = new KonidaViewModel(new KonidaModel(false));

            konida.ClickKonidaCommand.Execute();
            var popup = konida.NextTime.Value.Value;
            // The swift argument is a signed minute count as text; "-1" moves the popup one minute
            // earlier.
            konida.CountDownSwiftCommand.Execute("-1");
            konida.Reflesh();

            Assert.True(konida.IsAttacker.Value);
            Assert.Equal(popup.AddMinutes(-1), konida.NextTime.Value);
            // The popup is about 59 minutes away with some time already gone, so the countdown
            // shows 58 minutes and some seconds.
            Assert.StartsWith("58:", konida.CountDown.Value);
            Assert.False(konida.IsClose.Value);

            // 過ぎたポップアップ時刻は1時間後に進み、陣のポップアップ間隔以内なら危ない
            konida.NextTime.Value = DateTime.Now.AddMinutes(Jin.PopupSpan - Jin.KonidaPopupSpan);
            // Moving this time forward by one konida span leaves just under PopupSpan minutes,
            // which counts as close.
            konida.Reflesh();
            Assert.True(konida.IsClose.Value);
            Assert.StartsWith($"0{Jin.PopupSpan - 1}:", konida.CountDown.Value);
        }

        [Fact]
        public void TotsuNowClearsTheNextTimeAndSwiftMovesIt()
        {
            var totsu = new TotsuModel();
            var next = DateTime.Now.AddMinutes(30);
            totsu.NextTime.Value = next;

            totsu.CountDownSwift.Execute("1");
            totsu.SetTimeText();
            Assert.Equal(next.AddMinutes(1), totsu.NextTime.Value);
            // Thirty-one minutes minus the time already gone shows as 30 and some seconds.
            Assert.StartsWith("30:", totsu.NextTimeText.Value);

            totsu.NowCommand.Execute();
            totsu.SetTimeText();
            Assert.Null(totsu.NextTime.Value);
            Assert.Equal(string.Empty, totsu.NextTimeText.Value);
            Assert.Equal(totsu.DisapearedTime.Value.Value.ToString("HH:mm:ss"), totsu.DisapearedTimeText.Value);
        }

        [Fact]
        public void KeizokuShowsTheJinOfTheTimeAndTheSideAhead()
        {
            var keizoku = new KeizokuModel(Nation.Oda, Nation.Takeda);

            // Takeda's 200 beats Oda's 100, so Takeda is ahead.
            keizoku.SetDisplayText(new DateTime(2026, 12, 11, 12, 0, 0), 100, 200);
            Assert.Equal("第二陣 18:00まで", keizoku.DisplayText.Value);
            Assert.Equal(Nation.Takeda, keizoku.Side.Value);

            keizoku.SetDisplayText(new DateTime(2026, 12, 11, 23, 0, 0), 200, 200);
            // A 200 to 200 tie gives Oda, the first nation.
            Assert.Equal("第三陣 01:59まで", keizoku.DisplayText.Value);
            Assert.Equal(Nation.Oda, keizoku.Side.Value);

            // 02:00:01 is past the third jin's 01:59, so it falls in the first jin.
            keizoku.SetDisplayText(new DateTime(2026, 12, 11, 2, 0, 1), 0, 0);
            Assert.Equal("第一陣 10:00まで", keizoku.DisplayText.Value);
        }
    }
}
