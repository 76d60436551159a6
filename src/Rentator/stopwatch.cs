/*
 * Wraps System.Diagnostics.Stopwatch so a caller can start timing and block its own thread for a
 * given number of milliseconds, then stop and print the elapsed time in several forms. init must
 * run before start, because the constructor leaves the inner stopwatch null.
 */
using System;

namespace Rentator
{
	/*
	 * 基本はstart(ms)をつかって、待ち時間を作る。
	 * 各種情報は取得できる。
	 */
	class stopwatch
	{
		private System.Diagnostics.Stopwatch sw;
		public stopwatch()
		{
		}
		public void init()
		{
			sw=new System.Diagnostics.Stopwatch();
		}
		public void start(int ms)
		{
			// Start does not reset the count, so repeated start and stop calls keep adding to the
			// elapsed time.
			sw.Start();
			System.Threading.Thread.Sleep(ms);
		}
		public void stop()
		{
			sw.Stop();
		}
		public void print()
		{
			System.Console.WriteLine("###########################################");
			//現在の経過ミリ秒を返す
			long res=sw.ElapsedMilliseconds;
			System.Console.WriteLine(res);
			
			//経過時間(TimeSpan)を取得
			TimeSpan res2=sw.Elapsed;
			System.Console.WriteLine(res2);
			
			//システムがHighResolutionパフォーマンスカウンタをサポートしているかどうかを示す値を取得
			//true:高分解能パフォーマンスカウンタが有る
			System.Console.WriteLine(System.Diagnostics.Stopwatch.IsHighResolution);

			//経過時間をティックで返す
			long ticks=sw.ElapsedTicks;
			System.Console.WriteLine(ticks);
			//高解像度カウンタの周波数を取得( 1 秒あたりのティック数 )
			System.Console.WriteLine(System.Diagnostics.Stopwatch.Frequency);

			// Elapsed seconds from raw ticks: 3,000,000 ticks at a frequency of 10,000,000 gives
			// 0.3.
			double res3=(double)sw.ElapsedTicks/(double)System.Diagnostics.Stopwatch.Frequency;
			System.Console.WriteLine(res3);
		}
	}
}
