// Stand-ins for asset-store plug-ins the game's scripts reach: the 2DxFX outline effect, the
// Book Page Curl Pro book and its auto-flip, and the SQLiter component that ad_SQL adds.
// Only the members the game calls; nothing is drawn.
using UnityEngine;

public class _2dxFX_Outline : MonoBehaviour { }

public class BookPro : MonoBehaviour
{
	public int currentPaper;
}

public class AutoFlip : MonoBehaviour
{
	public float PageFlipTime = 1f;
}

namespace SQLiter
{
	// The plug-in's component: ad_SQL only creates it and keeps it.
	public class SQLiteTT : MonoBehaviour { }
}
