// Stand-in for the Google Mobile Ads plugin and its ad service: requests, banners and a rewarded
// video that loads a blank video at once, unless a test has said that there are none.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();
        public bool? TagForChildDirectedTreatment { get; private set; }

        public class Builder
        {
            private readonly AdRequest pedido = new AdRequest();

            public Builder AddExtra(string chave, string valor)
            {
                pedido.Extras[chave] = valor;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool infantil)
            {
                pedido.TagForChildDirectedTreatment = infantil;
                return this;
            }

            public AdRequest Build()
            {
                return pedido;
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize tamanho, AdPosition posicao)
        {
        }

        /// <summary>
        /// Does nothing in this stub; the real BannerView requests and shows a banner.
        /// </summary>
        public void LoadAd(AdRequest pedido)
        {
        }

        public void Hide()
        {
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instancia;
        private bool carregado;

        public static RewardBasedVideoAd Instance => instancia ?? (instancia = new RewardBasedVideoAd());

        // So um teste diz que nao ha videos.
        public static bool SemVideos { get; set; }

        // O ultimo pedido feito, para os testes.
        public AdRequest UltimoPedido { get; private set; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        // Um teste comeca com uma instancia nova, sem ouvintes, e com videos.
        public static void Reiniciar()
        {
            instancia = null;
            SemVideos = false;
        }

        public void LoadAd(AdRequest pedido, string adUnitId)
        {
            UltimoPedido = pedido;
            carregado = !SemVideos;
            if (carregado)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        public bool IsLoaded()
        {
            return carregado;
        }

        // Mostrar gasta o video.
        public void Show()
        {
            // All four events fire one after another before Show returns, with a fixed reward of
            // one "ticket". In the real plugin they arrive as the video plays, and the reward
            // comes from the ad unit's settings.
            carregado = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "ticket", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
