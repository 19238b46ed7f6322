// Stand-in for the step that unpacks the hidden constant resource which dp reads. The resource is
// not part of this build, and nothing here decodes it: every call is refused.
using System;
using System.IO;

internal static class dy
{
    public static Stream ax(Stream a)
    {
        throw new NotSupportedException("The hidden constant resource is not part of this build.");
    }
}
