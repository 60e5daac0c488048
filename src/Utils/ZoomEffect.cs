/*
 * Wraps a ps_2_0 pixel shader in a WPF ShaderEffect. The HLSL text is compiled once into a static
 * byte array, and each instance loads that array into its own PixelShader. Input fills sampler s0,
 * and four dependency properties feed constant registers c0 to c3 through
 * PixelShaderConstantCallback whenever they change.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Vortice.D3DCompiler;

namespace ModInjector2.Utils;

/// <summary>
/// ImageViewer's magnifier. Within Radius (a share of the width) of MousePosition, a pixel shows the
/// input at mouse + (pixel - mouse) * Magnification; elsewhere the input is unchanged. The shader is
/// compiled when the first effect is created, by Windows' own d3dcompiler_47.
/// </summary>
public class ZoomEffect : ShaderEffect
{
    private const string ShaderSource = """
        sampler2D input : register(s0);
        float2 mousePosition : register(c0);
        float2 resolution : register(c1);
        float radius : register(c2);
        float magnification : register(c3);

        float4 main(float2 uv : TEXCOORD) : COLOR
        {
            float2 mouse = mousePosition / resolution;
            float2 offset = uv - mouse;
            if (length(offset * float2(1, resolution.y / resolution.x)) < radius)
                uv = mouse + offset * magnification;
            return tex2D(input, uv);
        }
        """;

    private static readonly byte[] Bytecode =
        Compiler.Compile(ShaderSource, "main", "ZoomEffect.hlsl", "ps_2_0").ToArray();

    public static readonly DependencyProperty InputProperty =
        RegisterPixelShaderSamplerProperty("Input", typeof(ZoomEffect), 0);

    public static readonly DependencyProperty MousePositionProperty = DependencyProperty.Register(
        nameof(MousePosition), typeof(Point), typeof(ZoomEffect),
        new UIPropertyMetadata(new Point(), PixelShaderConstantCallback(0)));

    public static readonly DependencyProperty ResolutionProperty = DependencyProperty.Register(
        nameof(Resolution), typeof(Size), typeof(ZoomEffect),
        new UIPropertyMetadata(new Size(), PixelShaderConstantCallback(1)));

    public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(
        nameof(Radius), typeof(float), typeof(ZoomEffect),
        new UIPropertyMetadata(0f, PixelShaderConstantCallback(2)));

    public static readonly DependencyProperty MagnificationProperty = DependencyProperty.Register(
        nameof(Magnification), typeof(float), typeof(ZoomEffect),
        new UIPropertyMetadata(0f, PixelShaderConstantCallback(3)));

    public ZoomEffect()
    {
        PixelShader = new PixelShader();
        PixelShader.SetStreamSource(new MemoryStream(Bytecode));

        // Without these calls, the registers would hold nothing until a property first changed, so
        // the defaults would never reach the shader.
        UpdateShaderValue(InputProperty);
        UpdateShaderValue(MousePositionProperty);
        UpdateShaderValue(ResolutionProperty);
        UpdateShaderValue(RadiusProperty);
        UpdateShaderValue(MagnificationProperty);
    }

    public Point MousePosition
    {
        get => (Point)GetValue(MousePositionProperty);
        set => SetValue(MousePositionProperty, value);
    }

    public Size Resolution
    {
        get => (Size)GetValue(ResolutionProperty);
        set => SetValue(ResolutionProperty, value);
    }

    public float Radius
    {
        get => (float)GetValue(RadiusProperty);
        set => SetValue(RadiusProperty, value);
    }

    public float Magnification
    {
        get => (float)GetValue(MagnificationProperty);
        set => SetValue(MagnificationProperty, value);
    }
}
