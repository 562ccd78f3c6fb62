namespace libs.CTRLR {

	// Glyph numbers for CTRLR.OnGUI_ControllerButton(), by what the player presses.
	public static class ctrl {
		public const int A = global::CTRLR.A;
		public const int Y = global::CTRLR.Y;
		public const int B_RIGHT_TRIGGER = global::CTRLR.B;
		public const int MENU = global::CTRLR.B; // the back button: "B" icon, as STATE draws "back"
	}

}
