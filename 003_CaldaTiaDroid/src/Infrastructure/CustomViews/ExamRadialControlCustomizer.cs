namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Sets an exam's progress ring: the percentage, enabled once the exam is complete (100).
    /// </summary>
    public class ExamRadialControlCustomizer
    {
        private readonly RadialProgressWithImage _radialProgress;

        public ExamRadialControlCustomizer(RadialProgressWithImage radialProgress)
        {
            _radialProgress = radialProgress;
        }

        public void SetData(int progress)
        {
            _radialProgress.ProgressPercent = progress;
            _radialProgress.IsEnabled = progress >= 100;
        }
    }
}
