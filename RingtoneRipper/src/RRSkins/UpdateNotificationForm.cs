/*
 * Holds the skin for the update notice, which adds one proceed button to BaseForm's background and
 * close button.
 */
namespace RRSkins
{
	public class UpdateNotificationForm : BaseForm
    {
        private BaseButton m_ProceedButton = new BaseButton();

        public override void Reset()
        {
            base.Reset();
            m_ProceedButton.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // This is reached only when the base parts pass, so the result equals the proceed
            // button's own check.
            return m_ProceedButton.IsValid();
        }
	
		#region ProceedButton Property
		public BaseButton ProceedButton{ 
			get{ return m_ProceedButton; }
			set{ m_ProceedButton = value; }
		}
		#endregion
	}
}
