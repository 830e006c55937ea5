using System.Windows.Forms;

using MIBELIX.MIBELIXObjects;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.SharePointControl;

namespace MIBELIX.SharePointControl
{
	/// <summary>
	/// Class for Sharepoint server node.
	/// </summary>
	public class SharePointServerNode : ServerNode
	{
		private RecoveryPoint recoveryPoint;

		/// <summary>
		/// Construct a SharePointServerNode object.
		/// </summary>
		/// <param name="recoveryPoint">Recovery point</param>
        public SharePointServerNode(RecoveryPoint recoveryPoint)
            : base(recoveryPoint.RecoveryPointName)
		{
			this.recoveryPoint = recoveryPoint;
            Text = recoveryPoint.RecoveryPointName;
		}

		/// <summary>
		/// Gets the recovery point
		/// </summary>
		public RecoveryPoint NodeRecoveryPoint
		{
			get
			{
				return this.recoveryPoint;
			}
		}
	} // SharePointServerNode
} // namespace MIBELIX.SharePointControl
