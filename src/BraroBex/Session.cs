/*
 * Holds process-wide state: the current status text and the application reference. It is created
 * lazily on the first GetInstance call.
 */
namespace BraroBex.BraroBex {
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.ModelElements;

	class Session {
		private static Session instance;
		private string status;
		private BraroBexApplication application;
		
		public static Session GetInstance() {
			if (instance == null) {
				instance = new Session();
			}
			return instance;
		}
		
		/// <summary>
		/// Being private, it forces all access through GetInstance.
		/// </summary>
		private Session() {
		}
		
		public string GetStatusText() {
			// Null until SetStatus is first called.
			return this.status;
		}
		
		public void SetStatus(string status) {
			this.status = status;
		}
		
		public void SetApplication(BraroBexApplication application) {
			this.application = application;
		}
		
		public BraroBexApplication GetApplication() {
			return this.application;
		}
	}
}
