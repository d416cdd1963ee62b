/*
 * Exposes a SnapshotRecord whose six values are not held locally: each getter and setter forwards
 * straight to a matching read or write call on the CacheClient given to the constructor, so the
 * values live in that client.
 */
namespace App.Forwarding
{
	internal class DelegatingAccessor : SnapshotRecord
	{
		/// <summary>
		/// This is the only state. Every accessor goes through it, so a null client makes each call
		/// throw NullReferenceException.
		/// </summary>
		private CacheClient client;

		public DelegatingAccessor(CacheClient client)
		{
			this.client = client;
		}

		public override long GetCreatedTicks()
		{
			return client.ReadInt64_22();
		}

		/// <summary>
		/// Setters pass values through with no checking or local copy, so a later getter returns
		/// whatever the client reads back.
		/// </summary>
		public override void SetCreatedTicks(long value)
		{
			client.WriteInt64_22(value);
		}

		public override string GetLabel()
		{
			return client.ReadString23();
		}

		public override void SetLabel(string value)
		{
			client.WriteString23(value);
		}

		public override int GetPriority()
		{
			return client.ReadInt24();
		}

		public override void SetPriority(int value)
		{
			client.WriteInt24(value);
		}

		public override long GetSizeBytes()
		{
			return client.ReadInt64_25();
		}

		public override void SetSizeBytes(long value)
		{
			client.WriteInt64_25(value);
		}

		public override long GetOffset()
		{
			return client.ReadInt64_26();
		}

		public override void SetOffset(long value)
		{
			client.WriteInt64_26(value);
		}

		public override long GetRevision()
		{
			return client.ReadInt64_27();
		}

		public override void SetRevision(long value)
		{
			client.WriteInt64_27(value);
		}
	}
}
