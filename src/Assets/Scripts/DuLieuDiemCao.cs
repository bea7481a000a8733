/*
 * Holds one high-score row's display name, with its rank prefix, and its score text.
 */
using UnityEngine;

public class DuLieuDiemCao  {
	public string Name {get; set; }
	public string Score {get; set; }
}
