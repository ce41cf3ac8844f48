namespace Slots
{
	/// <summary>
	/// Broken-down calendar time used by LicenseCrypto (the fields of a C "tm"):
	/// Slot1 second, Slot2 minute, Slot3 hour, Slot4 day of month, Slot5 month (0-11),
	/// Slot6 years since 1900, Slot7 day of week, Slot8 day of year.
	/// </summary>
	internal struct SlotBlock
	{
		public int Slot1;
		public int Slot2;
		public int Slot3;
		public int Slot4;
		public int Slot5;
		public int Slot6;
		public int Slot7;
		public int Slot8;
	}
}
