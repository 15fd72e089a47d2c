// Install prompt and service worker of the progressive web app (AppNavSidebar, App.razor).
(function () {
    let deferredPrompt = null;
    let listener = null;

    window.addEventListener('beforeinstallprompt', (e) => {
        e.preventDefault();
        deferredPrompt = e;
        listener?.invokeMethodAsync('OnInstallAvailabilityChanged', true);
    });

    window.addEventListener('appinstalled', () => {
        deferredPrompt = null;
        listener?.invokeMethodAsync('OnInstallAvailabilityChanged', false);
    });

    window.evvarexPwa = {
        init: (dotnetRef) => { listener = dotnetRef; },
        isInstallAvailable: () => deferredPrompt !== null,
        promptInstall: async () => {
            if (!deferredPrompt) return { outcome: 'unavailable' };
            deferredPrompt.prompt();
            const choice = await deferredPrompt.userChoice;
            deferredPrompt = null;
            listener?.invokeMethodAsync('OnInstallAvailabilityChanged', false);
            return { outcome: choice.outcome };
        },
        registerServiceWorker: () => {
            if ('serviceWorker' in navigator) {
                navigator.serviceWorker.register('/service-worker.js');
            }
        }
    };
})();
