namespace AldeRen
{
	/// <summary>
	/// Callback types for results passed back from worker threads to the form.
	/// </summary>
	delegate void LocalDelegateThreadFinished(string msg, int code);		// thread finished
	delegate void LocalDelegateUpdateStatus(object obj);					// update status message
	delegate void LocalDelegateUpdateValue(string control,object obj);      // update value
}
