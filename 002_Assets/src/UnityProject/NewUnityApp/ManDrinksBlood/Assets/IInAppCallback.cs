/// <summary>
/// Receiver for five purchase outcomes (item list, buy success, failure, cancel and restore), each
/// passed the same pid, quantity, hubuid, orderKey and untyped stateValue arguments.
/// </summary>
public interface IInAppCallback
{
	void GET_ITEM_LIST(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_FAILED(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_CANCELED(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void RESTORE_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue);
}
