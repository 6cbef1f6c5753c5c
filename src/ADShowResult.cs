/*
 * How an ad show ended, as an ad provider reports it through ADBase.BaseShowResult.
 */
public enum ADShowResult
{
	Finished,
	Skipped,
	Failed
}
