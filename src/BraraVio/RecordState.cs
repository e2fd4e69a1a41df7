/*
 * Holds seven values for one record (two texts, two timestamps, an enabled flag, a retry count and
 * a label) as plain get/set properties over private fields. There is no validation, and unset
 * members keep their type defaults.
 */
using System;

namespace BraraVio
{
	class RecordState
	{
		/// <summary>
		/// Starts as null until set, like the other two string fields.
		/// </summary>
		private string primaryText;

		public string PrimaryText
		{
			get {
				return this.primaryText;
			}
			set {
				this.primaryText = value;
			}
		}

		private string secondaryText;

		public string SecondaryText
		{
			get {
				return this.secondaryText;
			}
			set {
				this.secondaryText = value;
			}
		}

		private DateTime createdAt;

		public DateTime CreatedAt
		{
			get {
				return this.createdAt;
			}
			set {
				this.createdAt = value;
			}
		}

		private bool isEnabled;

		public bool IsEnabled
		{
			get {
				return this.isEnabled;
			}
			set {
				this.isEnabled = value;
			}
		}

		/// <summary>
		/// No ordering against CreatedAt is kept, so UpdatedAt may be earlier.
		/// </summary>
		private DateTime updatedAt;

		public DateTime UpdatedAt
		{
			get {
				return this.updatedAt;
			}
			set {
				this.updatedAt = value;
			}
		}

		/// <summary>
		/// Any int is stored, negatives included, and this class never changes it itself.
		/// </summary>
		private int retryCount;

		public int RetryCount
		{
			get {
				return this.retryCount;
			}
			set {
				this.retryCount = value;
			}
		}

		private string tagLabel;

	public string TagLabel
	{
			get {
				return this.tagLabel;
			}
			set {
				this.tagLabel = value;
			}
		}
	}
}
