using System;

internal sealed class ChunkReader : IDisposable {
	private Segment segment = EmptySegment;

	public ChunkReader() {}

	public Segment Segment {
		get {
			return segment;
		}
	}

	public void Dispose() {
		if ( !SegmentState.rtd( segment ) ) {
			SegmentPool.rzh( segment );

			segment = EmptySegment;
		}
	}

	/// <summary>
	/// Grows only when pm exceeds the current capacity: doubles it, or takes pm if that is larger.
	/// From 8, asking 12 gives 16 and asking 40 gives 40. An empty segment counts as 0.
	/// </summary>
	public void EnsureCapacity( int pm ) {
		int result = ( !SegmentState.rtd( segment ) ? SegmentMeasure.sap( segment ) : 0 );

		if ( pm > result ) {
			if ( result != 0 )
				result <<= 1;

			if ( pm > result )
				result = pm;

			// The old segment goes back to the pool before being replaced, so its contents are not
			// carried over.
			if ( !SegmentState.rtd( segment ) )
				SegmentPool.rzh( segment );

			segment = SegmentFactory.sar( result );
		}
	}

	public string ReadText( int pm ) {
		if ( ( ( 0 < pm ) && !SegmentState.rtd( segment ) ) ) {
			// Clamps pm to capacity. Zero, negative pm or an empty segment yields null.
			if ( ( pm > SegmentMeasure.sap( segment ) ) )
				pm = SegmentMeasure.sap( segment );

			return TextSlicer.sav( SegmentData.sat( segment ), pm );
		} else
			return null;
	}

	public string ReadToken( int pm ) {
		string result = LineScanner.sax( this, pm );
		int pos;

		if ( !StringChecker.pfo( result ) ) {
			if ( -1 != ( pos = CharSearch.saz( result, ':', 1 ) ) ) {
				result = ContentTruncator.rap( result, 1, pos - 1 );
			} else if ( 1 < ( pos = CharFinder.sbb( result, '\0' ) ) ) {
				result = ContentTruncator.rap( result, 1, pos - 1 );
			} else {
				result = null;
			}
		}
		return result;
	}

	private static readonly Segment EmptySegment = EmptySegmentSource.sbd();
}
