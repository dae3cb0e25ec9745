/*
 * Tests template matching on synthetic 120x80 gray images, copying a 16x16 patch to a second place
 * and counting the positions the matcher reports. Matcher sets up the state each test starts from:
 * at most 40 positions, a minimum score of 0.8, and a template cut from the image. Counts are
 * checked for gray and 24-bit colour input, a cap of one position and a half-scale thumbnail.
 * Sizes and depths that are refused return -1.
 */
using System;
using ASD_CPP2C;

public unsafe class MatchingTests
{
    const int W = 120, H = 80;

    // Blocks of 4 x 4 random gray values, so neighbouring positions score alike.
    static byte* Image(int seed)
    {
        Random random = new Random(seed);
        byte[] blocks = new byte[W * H / 16];
        random.NextBytes(blocks);
        byte* image = (byte*)Module1.GlobalAlloc(0x40, W * H);
        for (int i = 0; i < W * H; i++)
        {
            // Pixel i at row i/W and column i%W takes block (row/4)*30 + column/4, with 30 blocks
            // per row.
            image[i] = blocks[i / W / 4 * (W / 4) + i % W / 4];
        }
        return image;
    }

    static CIpMatch* Matcher(byte* image)
    {
        CIpMatch* match = (CIpMatch*)Module1.GlobalAlloc(0x40, 216);
        Module1.SetMaxPositions(match, 40);
        Module1.SetMinScore(match, 0.8f);
        // The template is the 16x16 patch at column 11, row 21 of this same image, so it is always
        // found there.
        Assert.Equal(1, Module1.SetTemplate(match, image + 21 * W + 11, 16, 16, 8, W));
        return match;
    }

    [Fact]
    public void TemplateIsFoundAtEachPlaceUpToMaxPositionsInGrayOrColourAndOnAThumbGrid()
    {
        byte* image = Image(1);
        CIpMatch* match = Matcher(image);
        for (int y = 0; y < 16; y++)
        {
            // Copying the patch to column 71, row 45 makes a second exact occurrence.
            Module1.memmove(image + (45 + y) * W + 71, image + (21 + y) * W + 11, 16);
        }
        Assert.Equal(2, Module1.Match(match, image, W, H, 8, W));

        Module1.SetMaxPositions(match, 1);
        Assert.Equal(1, Module1.Match(match, image, W, H, 8, W));
        Module1.SetMaxPositions(match, 40);

        // Colour rows are 3*120 bytes padded by 4, and each gray value is repeated in all three
        // channels.
        int rowBytes = W * 3 + 4;
        byte* colour = (byte*)Module1.GlobalAlloc(0x40, (uint)(rowBytes * H));
        for (int i = 0; i < W * H; i++)
        {
            for (int c = 0; c < 3; c++)
            {
                colour[i / W * rowBytes + i % W * 3 + c] = image[i];
            }
        }
        Assert.Equal(2, Module1.Match(match, colour, W, H, 24, rowBytes));

        Module1.SetThumbScale(match, 0.5);
        Assert.Equal(2, Module1.Match(match, image, W, H, 8, W));
    }

    [Fact]
    public void MissingOrLargerTemplateOtherDepthAndAbsentPatternFindNothing()
    {
        byte* image = Image(1);
        CIpMatch* empty = (CIpMatch*)Module1.GlobalAlloc(0x40, 216);
        // A matcher with no template set returns -1.
        Assert.Equal(-1, Module1.Match(empty, image, W, H, 8, W));

        CIpMatch* match = Matcher(image);
        // Images narrower or shorter than the 16-pixel template return -1, as does depth 16 for a
        // template or an image.
        Assert.Equal(-1, Module1.Match(match, image, 15, 80, 8, W));
        Assert.Equal(-1, Module1.Match(match, image, W, 15, 8, W));
        Assert.Equal(-1, Module1.SetTemplate(match, image, 16, 16, 16, W));
        Assert.Equal(-1, Module1.Match(match, image, W / 2, H, 16, W));
        // A differently seeded image has no match scoring 0.8.
        Assert.Equal(0, Module1.Match(match, Image(2), W, H, 8, W));
        Assert.Equal(1, Module1.Match(match, image, W, H, 8, W));
    }
}
