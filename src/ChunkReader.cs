/*
 * Keeps one pooled segment that grows on request, and reads text or a colon- or NUL-delimited
 * token from it; EnsureCapacity must run before reads return anything.
 */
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
		if ( !SegmentState.IsEmpty( segment ) ) {
			SegmentPool.Clear( segment );

			segment = EmptySegment;
		}
	}

	public void EnsureCapacity( int pm ) {
		int result = ( !SegmentState.IsEmpty( segment ) ? SegmentMeasure.GetLength( segment ) : 0 );

		// Grows to double the current length, or to pm if that is larger: length 8 with pm 10
		// gives 16, while pm 40 gives 40.
		if ( pm > result ) {
			if ( result != 0 )
				result <<= 1;

			if ( pm > result )
				result = pm;

			if ( !SegmentState.IsEmpty( segment ) )
				SegmentPool.Clear( segment );

			segment = SegmentFactory.Create( result );
		}
	}

	public string ReadText( int pm ) {
		// Null when pm is zero or negative, or nothing has been allocated.
		if ( ( ( 0 < pm ) && !SegmentState.IsEmpty( segment ) ) ) {
			if ( ( pm > SegmentMeasure.GetLength( segment ) ) )
				pm = SegmentMeasure.GetLength( segment );

			return TextSlicer.Slice( SegmentData.GetData( segment ), pm );
		} else
			return null;
	}

	public string ReadToken( int pm ) {
		string result = LineScanner.ReadText( this, pm );
		int pos;

		if ( !StringChecker.IsNullOrEmpty( result ) ) {
			// Skips index 0, so "x12:ab" yields "12"; a NUL counts only past index 1, otherwise
			// null.
			if ( -1 != ( pos = CharSearch.IndexOf( result, ':', 1 ) ) ) {
				result = ContentTruncator.SafeSubstring( result, 1, pos - 1 );
			} else if ( 1 < ( pos = CharFinder.IndexOf( result, '\0' ) ) ) {
				result = ContentTruncator.SafeSubstring( result, 1, pos - 1 );
			} else {
				result = null;
			}
		}
		return result;
	}

	private static readonly Segment EmptySegment = EmptySegmentSource.CreateEmpty();
}
